/*
 * Shows an AdMob banner at the bottom only when more than maxAdTime seconds have passed since the
 * last leavingApplicationEvent. The ad is refreshed every 30 seconds.
 */
using UnityEngine;

public class admob : MonoBehaviour {
    public startScript initialScript;
    public long maxAdTime = 300;

	System.Collections.IEnumerator Start () {
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID" );
        AdMobAndroid.createBanner(AdMobAndroidAd.BANNER, AdMobAdPlacement.BOTTOM_CENTER);
		
		yield return new WaitForSeconds(0.2f);
	
		ShowAD();
		InvokeRepeating("ReflashAD", 30, 30);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public bool CheckTimeDiff(){
		string time_str = PlayerPrefs.GetString("datetime");
		long old_time;
		if(time_str == string.Empty)
			old_time = 0;
		else
			old_time = System.Convert.ToInt64(time_str);
		long cur_time = System.DateTime.Now.Ticks;
		// Converts the tick difference to whole seconds. With no saved time, old_time is 0, so the
		// difference is huge and the banner shows. A time saved 100 s ago with maxAdTime 300 keeps
		// the banner hidden.
		long diff = (cur_time - old_time)/System.TimeSpan.TicksPerSecond;
		return diff > maxAdTime;
	}
	
	public void SaveTime(){
		long cur_time = System.DateTime.Now.Ticks;
		PlayerPrefs.SetString("datetime",cur_time.ToString());
        PlayerPrefs.Save();
	}
	public void  OnEnable()
    {		
       AdMobAndroidManager.leavingApplicationEvent += leavingApplicationEvent;
		
    }
public void  OnDisable()
    {
        AdMobAndroidManager.leavingApplicationEvent -= leavingApplicationEvent;
    }
	
    public void leavingApplicationEvent()
    {
        // Hiding the banner and saving the time here makes ShowAD keep it hidden until maxAdTime
        // has passed.
        AdMobAndroid.hideBanner(true);
		SaveTime();
    }
   
	public void ShowAD(){
		if(CheckTimeDiff()){
			AdMobAndroid.hideBanner(false);
		}
		else
			AdMobAndroid.hideBanner(true);
		
	}
	
	public void ReflashAD(){
		AdMobAndroid.refreshAd();
	}
}

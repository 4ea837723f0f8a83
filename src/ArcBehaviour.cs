/*
 * Each frame sets the middle point's height from the mouse, draws debug lines between the three
 * points and has the Bezier component plot the curve through them.
 */
using UnityEngine;

public class ArcBehaviour : MonoBehaviour {

	public Transform start;
	public Transform middle;
	public Transform end;
	private Bezier bezier;
	public float maxHeight = 200;
	
	// Use this for initialization
	void Start () {
		bezier = GetComponent(typeof(Bezier)) as Bezier;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 tPos = Input.mousePosition;
		float mouseY = Mathf.Min(Screen.height, Mathf.Max(tPos.y, 0.0f));
		// E.g. a mouse at 200 on an 800-pixel screen gives 200 / 800 * 200 = 50.
		float y = mouseY / Screen.height * maxHeight;
		Vector3 tmp = middle.position;
		tmp.y = y;
		middle.position = tmp;
		
		Debug.DrawLine(start.position,middle.position,Color.red);
		Debug.DrawLine(middle.position,end.position,Color.red);
		Debug.DrawLine(start.position,end.position,Color.red);

		bezier.Plot(start.position,middle.position,end.position);
	}
}

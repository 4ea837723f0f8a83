// Stand-in for the NGUI widget plug-in: labels, sliders, filled sprites, the checkbox type, the rotation
// tween and NGUITools.StripSymbols. Nothing is drawn; each widget keeps its state.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color effectColor;
}

public class UISlider : MonoBehaviour
{
	float value;
	/// <summary>Kept within 0 to 1.</summary>
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UIFilledSprite : MonoBehaviour
{
	float amount = 1;
	/// <summary>Kept within 0 to 1.</summary>
	public float fillAmount { get { return amount; } set { amount = Mathf.Clamp01(value); } }
}

public class UICheckbox : MonoBehaviour { }

/// <summary>While enabled, turns its object from the Euler angles "from" to "to" over duration seconds.</summary>
public class TweenRotation : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1;
	float factor;

	void OnEnable() { factor = 0; }
	void Update()
	{
		factor = Mathf.Clamp01(factor + Time.deltaTime / duration);
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}

public static class NGUITools
{
	/// <summary>Takes out colour codes such as [ff0000] and [-].</summary>
	public static string StripSymbols(string text)
	{
		return text == null ? null : Regex.Replace(text, @"\[(?:[0-9a-fA-F]{6}|-)\]", "");
	}
}

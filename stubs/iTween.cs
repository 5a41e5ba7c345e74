// Small replacement of the iTween animation script: MoveTo (y only), ColorTo and StopByName,
// advanced by the engine's Update frames with linear easing; sends onupdate and oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>Every ease is played linearly here.</summary>
	public enum EaseType { linear }

	private Hashtable args;
	private float duration;
	private float elapsed;
	private float fromY, toY;
	private Color fromColor, toColor;
	private bool isColor;

	public static Hashtable Hash(params object[] keysAndValues){
		Hashtable table = new Hashtable();
		for (int i = 0; i < keysAndValues.Length; i += 2){
			table[keysAndValues[i]] = keysAndValues[i + 1];
		}
		return table;
	}

	/// <summary>Moves "y", local when "islocal" is true, over "time" seconds or at "speed" units a second.</summary>
	public static void MoveTo(GameObject target, Hashtable args){
		iTween tween = Add(target, args);
		tween.fromY = tween.Local ? target.transform.localPosition.y : target.transform.position.y;
		tween.toY = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("speed")){
			tween.duration = Math.Abs(tween.toY - tween.fromY) / Convert.ToSingle(args["speed"]);
		}
	}

	/// <summary>Fades renderer.material.color to "color" over "time" seconds.</summary>
	public static void ColorTo(GameObject target, Hashtable args){
		iTween tween = Add(target, args);
		tween.isColor = true;
		tween.fromColor = target.renderer.material.color;
		tween.toColor = (Color)args["color"];
	}

	public static void StopByName(GameObject target, string name){
		foreach (iTween tween in target.GetComponents<iTween>()){
			if (Equals(tween.args["name"], name)){
				Destroy(tween);
			}
		}
	}

	private static iTween Add(GameObject target, Hashtable args){
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		return tween;
	}

	private bool Local => Equals(args["islocal"], true);

	void Update(){
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
		if (isColor){
			renderer.material.color = Color.Lerp(fromColor, toColor, t);
		} else {
			Vector3 p = Local ? transform.localPosition : transform.position;
			p.y = fromY + (toY - fromY) * t;
			if (Local){
				transform.localPosition = p;
			} else {
				transform.position = p;
			}
		}
		Send("onupdate");
		if (t >= 1f){
			Send("oncomplete");
			Destroy(this);
		}
	}

	private void Send(string callback){
		if (args[callback] is string method){
			((args[callback + "target"] as GameObject) ?? gameObject).SendMessage(method);
		}
	}
}

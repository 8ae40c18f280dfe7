// A working replacement for GoKit's tweens: Go.to moves a public float property of its target
// linearly from its value at the call to the end value, stepped in the Update of a "Go" object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class GoTweenConfig
{
	public string propertyName;
	public float endValue;

	public GoTweenConfig floatProp(string propertyName, float endValue)
	{
		this.propertyName = propertyName;
		this.endValue = endValue;
		return this;
	}
}

public class Go : MonoBehaviour
{
	private class Tween
	{
		public object target;
		public PropertyInfo property;
		public float start, end, duration, elapsed;
	}

	private List<Tween> tweens = new List<Tween>();

	public static void to(object target, float duration, GoTweenConfig config)
	{
		GameObject go = GameObject.Find("Go");
		if (go == null)
		{
			go = new GameObject("Go");
			go.AddComponent<Go>();
		}
		Tween tween = new Tween();
		tween.target = target;
		tween.property = target.GetType().GetProperty(config.propertyName);
		tween.start = (float)tween.property.GetValue(target, null);
		tween.end = config.endValue;
		tween.duration = duration;
		go.GetComponent<Go>().tweens.Add(tween);
	}

	void Update()
	{
		foreach (Tween tween in tweens.ToArray())
		{
			tween.elapsed = Math.Min(tween.elapsed + Time.deltaTime, tween.duration);
			tween.property.SetValue(tween.target, tween.start + (tween.end - tween.start) * tween.elapsed / tween.duration, null);
			if (tween.elapsed >= tween.duration)
				tweens.Remove(tween);
		}
	}
}

// Stand-in for the iTween plug-in calls that the game's scripts make: MoveTo, RotateTo, ValueTo
// and AudioTo over a time or at a speed, with their eases, sending onupdate and oncomplete as
// messages, and Stop. Each tween is a component on its target that removes itself when done. Not iTween's code.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutQuad, easeInQuint }

	private Hashtable args;
	private string kind;
	private Vector3 from, to;
	private AudioSource source;
	private float elapsed, duration;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, args, "audio"); }

	/// <summary>Ends the target's tweens where they stand, without their oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToArray())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	private static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = new Hashtable(args);
		tween.kind = kind;
		tween.Begin();
	}

	private bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }
	private float Arg(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	private void Begin()
	{
		switch (kind)
		{
			case "move":
				from = Local ? transform.localPosition : transform.position;
				to = new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
				break;
			case "rotate":
				from = Local ? transform.localEulerAngles : transform.rotation.eulerAngles;
				// Each angle turns the short way round.
				to = new Vector3(Turn(from.x, Arg("x", from.x)), Turn(from.y, Arg("y", from.y)), Turn(from.z, Arg("z", from.z)));
				break;
			case "value":
				from = new Vector3(Arg("from", 0f), 0f, 0f);
				to = new Vector3(Arg("to", 0f), 0f, 0f);
				break;
			case "audio":
				source = args.ContainsKey("audiosource") ? (AudioSource)args["audiosource"] : audio;
				from = new Vector3(source.pitch, source.volume, 0f);
				to = new Vector3(Arg("pitch", source.pitch), Arg("volume", source.volume), 0f);
				break;
		}
		duration = args.ContainsKey("speed") ? Vector3.Distance(from, to) / Arg("speed", 1f) : Arg("time", 1f);
	}

	private static float Turn(float start, float end) { return start + ((end - start) % 360f + 540f) % 360f - 180f; }

	private void Update()
	{
		bool realTime = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		elapsed += realTime ? Engine.FrameTime : Time.deltaTime;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		Vector3 now = Vector3.Lerp(from, to, Ease(t));
		switch (kind)
		{
			case "move":
				if (Local) transform.localPosition = now;
				else transform.position = now;
				break;
			case "rotate":
				if (Local) transform.localEulerAngles = now;
				else transform.rotation = Quaternion.Euler(now);
				break;
			case "value":
				Message("onupdate", now.x);
				break;
			case "audio":
				source.pitch = now.x;
				source.volume = now.y;
				break;
		}
		if (t >= 1f)
		{
			Destroy(this);
			Message("oncomplete", null);
		}
	}

	private float Ease(float t)
	{
		EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		switch (ease)
		{
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
			case EaseType.easeInQuint: return t * t * t * t * t;
			default: return t;
		}
	}

	/// <summary>Sends the named message to the key's target, or to the tweened object.</summary>
	private void Message(string key, object value)
	{
		string method = args.ContainsKey(key) ? (string)args[key] : null;
		if (string.IsNullOrEmpty(method)) return;
		GameObject target = args.ContainsKey(key + "target") ? (GameObject)args[key + "target"] : gameObject;
		target.SendMessage(method, value);
	}
}

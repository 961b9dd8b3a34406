using UnityEngine;

public class CreateAnimTool
{
	// Adds a clip called name that keys each of the properties with the same keys, and returns the
	// object's Animation.
	public static Animation AddAnim(string name, GameObject go, Keyframe[] keys, string[] properties, WrapMode wrapMode)
	{
		AnimationClip clip = new AnimationClip();
		clip.wrapMode = wrapMode;
		foreach (string property in properties)
			clip.SetCurve("", typeof(Transform), property, new AnimationCurve(keys));

		Animation anim = go.GetComponent<Animation>();
		if (anim == null)
			anim = go.AddComponent<Animation>();
		anim.AddClip(clip, name);
		return anim;
	}
}

/*
 * Demo of ZDatabase. Awake stores a plain and an Enc value under separate keys for a string, an
 * int, a float and a Vector3. OnGUI draws four buttons that read them back. The string, int and
 * float buttons put both values into DisplayMsg, which the label then shows on each later pass.
 * The Vector3 button only logs.
 */
using UnityEngine;

public class ZDBExample : MonoBehaviour
{
	private readonly Rect Button1Rect = new Rect(10, 10, 200, 40);
	private readonly Rect Button2Rect = new Rect(10, 70, 200, 40);
	private readonly Rect Button3Rect = new Rect(10, 130, 200, 40);
	private readonly Rect Button4Rect = new Rect(10, 190, 200, 40);
	private readonly Rect DisplayRect = new Rect(10, 250, 350, 120);

	private string DisplayMsg = string.Empty;

	/// <summary>
	/// Writing in Awake, before any OnGUI pass, means every button finds its keys already set.
	/// </summary>
	private void Awake ()
	{
		ZDatabase.instance.Write("String1", "This is string 1");
		ZDatabase.instance.WriteEnc("String1Enc", "This is string 1, encrypted");
		ZDatabase.instance.Write("Int1", 12345);
		ZDatabase.instance.WriteEnc("Int1Enc", 54321);
		ZDatabase.instance.Write("Float1", 12345.67f);
		ZDatabase.instance.WriteEnc("Float1Enc", 76543.21f);
		Vector3 v = new Vector3(10.0f, 20.0f, 30.0f);
		ZDatabase.instance.Write("Vector3", v);
		ZDatabase.instance.WriteEnc("Vector3Enc", v);
	}

	private void OnGUI ()
	{
		if (GUI.Button(Button1Rect, "Read String"))
		{
			DisplayMsg = string.Format("String1: '{0}'\r\nString1Enc: '{1}'",
															ZDatabase.instance.ReadString("String1"),
															ZDatabase.instance.ReadEncString("String1Enc"));
		}

		if (GUI.Button(Button2Rect, "Read Int"))
		{
			DisplayMsg = string.Format("Int1: '{0}'\r\nInt1Enc: '{1}'",
															ZDatabase.instance.ReadInt("Int1"),
															ZDatabase.instance.ReadEncInt("Int1Enc"));
		}

		if (GUI.Button(Button3Rect, "Read Float"))
		{
			DisplayMsg = string.Format("Float1: '{0}'\r\nFloat1Enc: '{1}'",
															ZDatabase.instance.ReadFloat("Float1"),
															ZDatabase.instance.ReadEncFloat("Float1Enc"));
			Debug.Log(ZDatabase.instance.ReadEncFloat("Float1Enc"));
		}

		if (GUI.Button(Button4Rect, "Read Vector3"))
		{
			// Logs only the x of the Enc vector and leaves DisplayMsg unchanged, so the label
			// keeps the previous message.
			Debug.Log(ZDatabase.instance.ReadEncVector3("Vector3Enc").x);
		}

		// DisplayMsg stays empty until the first string, int or float press, so no label is drawn
		// before then.
		if (!string.IsNullOrEmpty(DisplayMsg))
			GUI.Label(DisplayRect, DisplayMsg);
	}
}

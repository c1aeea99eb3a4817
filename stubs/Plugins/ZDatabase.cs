// Replacement for the ZDatabase save store and its MonoSingleton base: typed values kept as text
// through PlayerPrefs. WriteEnc/ReadEnc* values live under keys of their own ("enc:" + key), not
// enciphered; a missing or unreadable key reads as the default.
using System.Globalization;
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T s_instance;

	/// <summary>
	/// The one in the scene, or a new object named after the type when there is none.
	/// </summary>
	public static T instance
	{
		get
		{
			if (s_instance == null) {
				s_instance = FindObjectOfType(typeof(T)) as T;
				if (s_instance == null) {
					s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return s_instance;
		}
	}
}

public class ZDatabase : MonoSingleton<ZDatabase>
{
	const string EncPrefix = "enc:";

	public void Write(string key, string value)			{ Put(key, value); }
	public void Write(string key, int value)			{ Put(key, Text(value)); }
	public void Write(string key, float value)			{ Put(key, Text(value)); }
	public void Write(string key, Vector3 value)		{ Put(key, Text(value)); }

	public void WriteEnc(string key, string value)		{ Put(EncPrefix + key, value); }
	public void WriteEnc(string key, int value)			{ Put(EncPrefix + key, Text(value)); }
	public void WriteEnc(string key, float value)		{ Put(EncPrefix + key, Text(value)); }
	public void WriteEnc(string key, bool value)		{ Put(EncPrefix + key, value ? "true" : "false"); }
	public void WriteEnc(string key, Vector3 value)		{ Put(EncPrefix + key, Text(value)); }

	public string ReadString(string key)				{ return GetText(key, string.Empty); }
	public int ReadInt(string key)						{ return ToInt(GetText(key, null), 0); }
	public float ReadFloat(string key)					{ return ToFloat(GetText(key, null), 0f); }

	public string ReadEncString(string key)				{ return GetText(EncPrefix + key, string.Empty); }
	public int ReadEncInt(string key, int defaultValue = 0)	{ return ToInt(GetText(EncPrefix + key, null), defaultValue); }
	public float ReadEncFloat(string key)				{ return ToFloat(GetText(EncPrefix + key, null), 0f); }
	public Vector3 ReadEncVector3(string key)			{ return ToVector3(GetText(EncPrefix + key, null)); }

	public bool ReadEncBool(string key, bool defaultValue)
	{
		string s = GetText(EncPrefix + key, null);
		if (s == "true") {
			return true;
		}
		if (s == "false") {
			return false;
		}
		return defaultValue;
	}

	static void Put(string key, string value)
	{
		PlayerPrefs.SetString(key, (value == null) ? string.Empty : value);
	}

	static string GetText(string key, string defaultValue)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
	}

	static string Text(int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	static string Text(float value)
	{
		return value.ToString("R", CultureInfo.InvariantCulture);
	}

	static string Text(Vector3 value)
	{
		return Text(value.x) + ";" + Text(value.y) + ";" + Text(value.z);
	}

	static int ToInt(string s, int defaultValue)
	{
		int value;
		if (s != null && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
			return value;
		}
		return defaultValue;
	}

	static float ToFloat(string s, float defaultValue)
	{
		float value;
		if (s != null && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			return value;
		}
		return defaultValue;
	}

	static Vector3 ToVector3(string s)
	{
		string[] parts = (s == null) ? new string[0] : s.Split(';');
		if (parts.Length != 3) {
			return Vector3.zero;
		}
		return new Vector3(ToFloat(parts[0], 0f), ToFloat(parts[1], 0f), ToFloat(parts[2], 0f));
	}
}

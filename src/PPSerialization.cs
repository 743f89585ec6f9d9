/*
 * Saves any serializable object into PlayerPrefs under a tag, as BinaryFormatter bytes encoded in
 * Base64, and load reverses this. Both methods set the same process environment variable before
 * formatting.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

public class PPSerialization
{
	public static BinaryFormatter binaryFormatter = new BinaryFormatter();

	public static void save(string savetag, object obj)
	{
		PPSerialization.SetEnvironmentVariables();
		MemoryStream memoryStream = new MemoryStream();
		PPSerialization.binaryFormatter.Serialize(memoryStream, obj);
		string value = Convert.ToBase64String(memoryStream.ToArray());
		PlayerPrefs.SetString(savetag, value);
	}

	public static object load(string savetag)
	{
		PPSerialization.SetEnvironmentVariables();
		string s = PlayerPrefs.GetString(savetag, string.Empty);
		// A missing key reads back as the empty default, so load returns null rather than
		// deserializing nothing.
		if (s == string.Empty)
		{
			return null;
		}
		MemoryStream serializationStream = new MemoryStream(Convert.FromBase64String(s));
		return PPSerialization.binaryFormatter.Deserialize(serializationStream);
	}

	private static void SetEnvironmentVariables()
	{
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
	}
}

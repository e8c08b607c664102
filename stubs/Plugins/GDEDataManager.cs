// Stand-in for the data editor's runtime (not its code): reads the game's data file from Resources and
// turns one key's JSON into the class the data editor generated for it, with Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameDataEditor
{
	public static class GDEDataManager
	{
		public static Dictionary<string, JToken> DataDictionary = new Dictionary<string, JToken>();

		/// <summary>Reads the data file afresh on each call, so entries changed by a caller are read anew.</summary>
		public static bool Init(string dataFilePath)
		{
			TextAsset data = Resources.Load(dataFilePath) as TextAsset;
			if (data == null)
				return false;
			DataDictionary = new Dictionary<string, JToken>();
			foreach (JProperty item in JObject.Parse(data.text).Properties())
				DataDictionary[item.Name] = item.Value;
			return true;
		}

		public static bool TryGetCustom<T>(this Dictionary<string, JToken> data, string key, out T value)
		{
			JToken token;
			if (!data.TryGetValue(key, out token))
			{
				value = default(T);
				return false;
			}
			value = token.ToObject<T>();
			return true;
		}
	}
}

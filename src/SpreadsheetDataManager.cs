using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class SpreadsheetDataManager : SingletonMonoBehaviour<SpreadsheetDataManager>
{
	private Dictionary<string, object> sheetDictionary = new Dictionary<string, object>();

	public List<T> GetBaseDataList<T>(string sheet) where T : BaseData
	{
		if (!sheetDictionary.ContainsKey(sheet))
		{
			sheetDictionary[sheet] = JsonSerializer.Deserialize<List<T>>(Resources.Load<TextAsset>("Data/" + sheet).text, DataManager.JsonOptions);
		}
		return (List<T>)sheetDictionary[sheet];
	}
}

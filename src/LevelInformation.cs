using UnityEngine;
using System.Collections.Generic;

using System.Xml;
using System.Xml.XPath;

public class LevelInformation : MonoBehaviour
{
	public Dictionary<string, string> gameSaveFields;
	
	public TextAsset GameAsset; 
	
	/// <summary>
	/// The cells of the current level, each {row, column, layer}, in the order the level lists them.
	/// </summary>
	public List<int[]> levelArrayValues = new List<int[]>();
	
	//This is a singleton for the XML data loader
	public static LevelInformation instance = null;
	
	void Awake()
	{
		instance = this;
	}
	public void init()
	{
		gameSaveFields = new Dictionary <string, string>();
	}
	
	// reset this class
	public void reset()
	{
		gameSaveFields = null;
		gameSaveFields = new Dictionary <string, string>();
	}
	
	/// <summary>
	/// Each direct child of the root becomes one entry, mapping element name to inner text. Call
	/// init or reset first. A repeated element name, or a second call without reset, throws on the
	/// duplicate key.
	/// </summary>
	public void GetLevel()
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(GameAsset.text);
		XmlElement elm = xmlDoc.DocumentElement;
		XmlNodeList nodes = elm.ChildNodes;

		foreach (XmlNode childnode in nodes)
		{
			gameSaveFields.Add (childnode.Name,childnode.InnerText);
		}
		
	}
	public string GetData(string strField)
	{
		// A field that is not loaded throws KeyNotFoundException.
		return gameSaveFields[strField];
	}
	
	/// <summary>
	/// Reads the level element of that name ("K1", "E7", "H30") into levelArrayValues. Its text is
	/// cells "row,column,layer" joined by ';'. Works after init and on a fresh instance alike.
	/// </summary>
	public void switchLevel(string levelName)
	{
		reset();
		GetLevel();
		levelArrayValues = new List<int[]>();
		foreach (string cell in GetData(levelName).Split(';'))
		{
			string[] rowColumnLayer = cell.Split(',');
			levelArrayValues.Add(new int[] { int.Parse(rowColumnLayer[0]), int.Parse(rowColumnLayer[1]), int.Parse(rowColumnLayer[2]) });
		}
	}
}

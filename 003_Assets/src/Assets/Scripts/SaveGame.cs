using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

// Saves and loads the player's files (User.xml, Car<n>.xml, SaleItems<n>.xml, UnlockedItems.xml) as XML
// under Globals.DataPath, and reads the game's own XML data from Resources.
[Serializable]
public class SaveGame : MonoBehaviour {
	/// <summary>
	/// Overwrites any existing file and writes UTF-8. The XML shape follows obj's runtime type, not
	/// the declared parameter type.
	/// </summary>
	public virtual void Save(string fileName, object obj)
	{
		XmlSerializer serializer = new XmlSerializer(obj.GetType());
		using (StreamWriter writer = new StreamWriter(Path.Combine(Globals.DataPath, fileName), false, Encoding.UTF8))
			serializer.Serialize(writer, obj);
	}

	// The object saved under that name; a new, empty one when nothing has been saved under it yet.
	object Load(object fileName, Type type)
	{
		string path = Path.Combine(Globals.DataPath, fileName.ToString());
		// CreateInstance needs a public parameterless constructor, which XmlSerializer requires
		// anyway.
		if (!File.Exists(path))
			return Activator.CreateInstance(type);
		using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
			return new XmlSerializer(type).Deserialize(reader);
	}

	public virtual user Loaduser(string fileName, user obj)
	{
		return (user)Load(fileName, typeof(user));
	}

	public virtual Car Loadcar(string fileName, Car obj)
	{
		return (Car)Load(fileName, typeof(Car));
	}

	public virtual SaleItems Loadsaleitems(object fileName, SaleItems obj)
	{
		return (SaleItems)Load(fileName, typeof(SaleItems));
	}

	public virtual UnlockedItems Loadunlockeditems(object fileName, UnlockedItems obj)
	{
		return (UnlockedItems)Load(fileName, typeof(UnlockedItems));
	}

	// An object of obj's type read from a TextAsset in Resources (e.g. "data/UnlockedItems").
	public virtual object LoadResource(object resourcePath, object obj)
	{
		// Resources.Load returns null when no TextAsset is at that path, and asset.text then
		// throws.
		TextAsset asset = (TextAsset)Resources.Load(resourcePath.ToString(), typeof(TextAsset));
		using (StringReader reader = new StringReader(asset.text))
			return new XmlSerializer(obj.GetType()).Deserialize(reader);
	}

	// The save files' codec: each character's code plus 36 (local) or 82 (sent), in three digits.
	public virtual string encryptString(string strToEncrypt, int localEncrypt)
	{
		StringBuilder encoded = new StringBuilder();
		// 'A' (65) becomes "101" locally and "147" when sent. Three digits hold codes only up to
		// 963 (local) or 917 (sent).
		foreach (char ch in strToEncrypt ?? string.Empty)
			encoded.Append(((int)ch + (localEncrypt == 1 ? 36 : 82)).ToString("000"));
		return encoded.ToString();
	}

	public virtual string decryptString(string strToDecrypt)
	{
		StringBuilder decoded = new StringBuilder();
		// Always subtracts 36, so this reverses only the local encoding: "101" gives 'A'. One or
		// two trailing digits are dropped, and non-digits make int.Parse throw.
		for (int i = 0; i + 3 <= (strToDecrypt ?? string.Empty).Length; i += 3)
			decoded.Append((char)(int.Parse(strToDecrypt.Substring(i, 3)) - 36));
		return decoded.ToString();
	}
}

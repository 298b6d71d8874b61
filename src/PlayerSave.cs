/*
 * Holds a player's profile and per-level progress, and writes it to or reads it from a binary file
 * named after the save, with a .game extension, under Application.dataPath. PlayerSave controls
 * its own serialization through GetObjectData and the matching constructor, which must agree on
 * three keys. PlayerInfo and LevelInfo are serialized field by field by the formatter. Load
 * installs VersionDeserializationBinder, which resolves type names in the running assembly and
 * accepts only four types.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

[System.Serializable]
public class PlayerSave : ISerializable
{

	public PlayerInfo player;

	public LevelInfo[] levels;

    public bool isUse;

	public PlayerSave()
	{
		player = new PlayerInfo();
        isUse = false;
		levels = null;
	}
	/// <summary>
	/// Creates a named player with no level records; levels stays null until moreLevel adds one.
	/// </summary>
	public PlayerSave(string name)
	{
		player = new PlayerInfo(name);
        isUse = false;
        levels = null;
	}
	/// <summary>
	/// Starts a used save holding exactly one level record.
	/// </summary>
	public PlayerSave(string name, int id, int piece)
	{
		player = new PlayerInfo(name);
        isUse = true;
		levels = new LevelInfo[1];
		levels[0] = new LevelInfo(id, piece);
	}

	/// <summary>
	/// The formatter calls this during deserialization; each key must match GetObjectData, and
	/// GetValue throws for a missing key.
	/// </summary>
	public PlayerSave(SerializationInfo info, StreamingContext ctxt)
	{
		player =(PlayerInfo) info.GetValue("Player", typeof(PlayerInfo));  
		levels = (LevelInfo[])info.GetValue("Levels", typeof(LevelInfo[]));  
        // isUse is stored under the key "Nb".
        isUse = (bool)info.GetValue("Nb", typeof(bool));
	}
	/// <summary>
	/// Appends one level by copying into an array one slot longer; with levels null, size is 0 and
	/// the result holds only the new entry. The same ID added twice gives two entries.
	/// </summary>
	public void moreLevel(int ID,int piece){
		int size=0;
		if (levels!=null){
			size = levels.Length;
		}

		LevelInfo[] levels2 = new LevelInfo[size+1];
		int i;
		for (i=0;i<size;i++)
		{
			levels2[i] = levels[i];
		}
		// After the loop i equals size, so the new entry lands in the last slot.
		levels2[i] = new LevelInfo(ID,piece);
		levels = levels2;
	}
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		info.AddValue("Player", player);
		info.AddValue("Levels", levels);
        info.AddValue("Nb", isUse);
	}
	public void Save(string name)
	{

		// FileMode.Create replaces an existing file, so saving "slot1" again overwrites
		// slot1.game.
		Stream streamWrite = File.Open(System.IO.Path.Combine(Application.dataPath,(name + ".game")), FileMode.Create);
		BinaryFormatter bFormatter = new BinaryFormatter();
		bFormatter.Binder = new VersionDeserializationBinder();
		Debug.Log("Writing Information");
		bFormatter.Serialize(streamWrite, this);
		streamWrite.Close();
	}
	/// <summary>
	/// The instance is not used; the result is a new PlayerSave read from disk.
	/// </summary>
	public PlayerSave Load(string name )
	{
		PlayerSave data;
		// FileMode.Open throws if the file does not exist.
		Stream streamRead = File.Open(System.IO.Path.Combine(Application.dataPath,(name + ".game")), FileMode.Open);
		BinaryFormatter bFormatter = new BinaryFormatter();
		bFormatter.Binder = new VersionDeserializationBinder();
		Debug.Log("Reading Data");
		try {
			// The finally block closes the stream even when deserialization throws, and the
			// exception then reaches the caller.
			data = (PlayerSave) bFormatter.Deserialize(streamRead);
		} finally {
			streamRead.Close();
		}
		return data;
	}


}

public sealed class VersionDeserializationBinder : SerializationBinder{
	private static readonly Type[] allowedTypes = { typeof(PlayerSave), typeof(PlayerInfo), typeof(LevelInfo), typeof(LevelInfo[]) };

	public override Type BindToType(string assemblyName, string typeName)
	{ 
		// With an empty assembly or type name it returns null, leaving the formatter to resolve
		// the type itself.
		if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
		{
			// The stored assembly name is replaced by the running assembly's full name, so the
			// recorded name does not have to match.
			assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
			
			Type typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
			
			// A type not found in this assembly, or not in allowedTypes, stops deserialization
			// with SerializationException.
			if (typeToDeserialize == null || Array.IndexOf(allowedTypes, typeToDeserialize) < 0)
			{
				throw new SerializationException("Type non autorise : " + typeName);
			}
			return typeToDeserialize; 
		}
		return null; 
	} 
}//END CLASS VersionDeserializationBinder

[System.Serializable]
public class PlayerInfo
{
	public PlayerInfo()
	{
        this.name = "Player";
        this.wetsuit = 0;
        this.divingMask = 0;
        this.fin = 0;
        this.lamp = 0;
        this.O2tank = 0;
        this.depthmeter = 0;
        this.harpoon = 0;
        this.moto = 0;
        this.money = 0;
		
	}
	public PlayerInfo(string name)
	{
		this.name = name;
        this.wetsuit = 0;
        this.divingMask = 0;
        this.fin = 0;
        this.lamp = 0;
        this.O2tank = 0;
        this.depthmeter = 0;
        this.harpoon = 0;
        this.moto = 0;
        this.money = 0;
	}

    public string name
    {
        get;
        set;
    }
    public int wetsuit
    {
        get;
        set;
    }
    public int divingMask
    {
        get;
        set;
    }
    public int fin
    {
        get;
        set;
    }
    public int lamp
    {
        get;
        set;
    }
    public int O2tank
    {
        get;
        set;
    }
    public int depthmeter
    {
        get;
        set;
    }
    public int harpoon
    {
        get;
        set;
    }
    public int moto
    {
        get;
        set;
    }
    /// <summary>
    /// Unsigned, so the shop triggers compare the balance against the price before subtracting.
    /// </summary>
    public uint money
    {
        get;
        set;
    }
}

[System.Serializable]
public class LevelInfo{

	/// <summary>
	/// Here Piece is null rather than an empty array.
	/// </summary>
	public LevelInfo()
	{
        this.LevelID = 1;
        this.NPiece = 0;
        this.Rpiece = 0;
        this.finish = false;
        this.Piece = null;
	}

	/// <summary>
	/// Every coin flag starts true: NPiece 3 gives Piece {true, true, true}. Rpiece keeps its
	/// default 0, and a negative NPiece throws when the array is allocated.
	/// </summary>
	public LevelInfo(int ID, int NPiece)
	{
		this.LevelID = ID;
        this.NPiece = NPiece;
        Piece = new bool[NPiece];
        for (int i = 0; i < NPiece; i++)
        {
            Piece[i] = true;
        }
        this.finish = false;
	}
	public int LevelID
	{
		get;
		set;
	}

    //Score par niveau 
    public int NPiece
    {
        get;
        set;
    }

    public int Rpiece
    {
        get;
        set;
    }

    public bool[] Piece
    {
        get;
        set;
    }

    public bool finish
    {
        get;
        set;
    }
}

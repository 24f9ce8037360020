/*
 * Stores the unlocked level list in gameInfo.dat under the persistent data path as an Int32 count
 * followed by that many Int32 values. Save overwrites the file; Load returns null when it is
 * missing or unreadable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class UnlockBinaryManager    {

	public  void Save (List<int> levellist)
	{
		 
		FileStream file = File.Open ( Application.persistentDataPath + "/gameInfo.dat" , FileMode.Create);
		BinaryWriter writer = new BinaryWriter(file);
		
		// A null list is written as count 0, which Load reads back as an empty list, not null.
		writer.Write(levellist != null ? levellist.Count : 0);
		if(levellist != null)
		{
			foreach(int level in levellist)
			{
				writer.Write(level);
			}
		}
		writer.Flush();
		file.Close();
	}
	public List<int> Load ()
	{
		List <int > levellist = new List<int>();
		if(File.Exists(Application.persistentDataPath + "/gameInfo.dat"))
		{
			FileStream file = File.Open(Application.persistentDataPath + "/gameInfo.dat" , FileMode.Open);
			BinaryReader reader = new BinaryReader(file);
			try
			{
				int count = reader.ReadInt32();
				// Rejects counts that cannot fit: a 12-byte file allows at most (12 - 4) / 4 = 2
				// values.
				if(count < 0 || count > (file.Length - 4) / 4)
				{
					levellist = null ;
				}
				else
				{
					for(int i = 0; i < count; i++)
					{
						levellist.Add(reader.ReadInt32());
					}
				}
			}
			catch (EndOfStreamException)
			{
				levellist = null ;
			}
			file.Close();
			return levellist ;
		}
		else
		{
			return null ;
		}
	}

	public void Delete ()
	{
		if(File.Exists(Application.persistentDataPath + "/gameInfo.dat"))
		{
			File.Delete(Application.persistentDataPath + "/gameInfo.dat") ;
		}
	}
}

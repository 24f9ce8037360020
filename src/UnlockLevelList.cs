/*
 * Keeps a static cache of unlocked level numbers backed by UnlockBinaryManager; the other public
 * methods initialize it first.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class UnlockLevelList   {
	static bool isInitialized = false ;
	public static List<int>  levelsUnlockList = null;

	static UnlockBinaryManager UBM ;

	public static void initialize()
	{

		if(!isInitialized)
		{
			// Level 1 is the default, written to disk only when no readable file exists.
			levelsUnlockList = new List<int>();
			levelsUnlockList.Add(1);
			UBM = new UnlockBinaryManager();
			if(UBM.Load()!= null)
			{
				levelsUnlockList = UBM.Load() ;
			}
			else
			{
				UBM.Save(levelsUnlockList);
			}
			isInitialized = true;
		}


	}
	public static void AddNewLeveltoList(int levelNo)
	{
		if(!isInitialized)
		{
			initialize();
		}

		if(!levelsUnlockList.Contains(levelNo))
		{
			levelsUnlockList.Add(levelNo);
			UBM.Save(levelsUnlockList);
		}
	}
	public static List <int> GetUnlockLevels()
	{
		if(!isInitialized)
		{
			initialize();
		}

		// Rereads the file on each call, keeping the cached list when Load returns null.
		if(UBM.Load()!= null)
		{
			levelsUnlockList = UBM.Load() ;
		}

		return levelsUnlockList ;
	}

	public static void ClearList()
	{
		if(!isInitialized)
		{
			initialize();
		}

		// isInitialized stays true, so level 1 is not restored, and GetUnlockLevels returns this
		// empty list because Load finds no file.
		levelsUnlockList.Clear();
		UBM.Delete();
	}
}

/*
 * Test buttons that exercise UnlockLevelList and show results in TTT: initialize and show the
 * count, add level 3, append every unlocked level, clear the list and file, or empty the text.
 */
using UnityEngine;
using System ;



public class ztester : MonoBehaviour {

	public UnityEngine.UI.Text TTT;
	// Use this for initialization
	void Start () {
	
	}

	public void initi()
	{


		try
		{
			UnlockLevelList.initialize();
			print(UnlockLevelList.levelsUnlockList.Count);
			TTT.text = UnlockLevelList.levelsUnlockList.Count.ToString();
		}
		catch (Exception e)
		{
			// Any exception's text is shown in place of the count.
			TTT.text = e.ToString();
		}
	}

	public void AddnewLevel()
	{
		UnlockLevelList.AddNewLeveltoList(3);
	}


	public void getLevel()
	{
		foreach(int i in UnlockLevelList.GetUnlockLevels())
		{
			print("TEST " + i);
			TTT.text +=" " +  i.ToString();
		}
	}

	public void delete()
	{
		UnlockLevelList.ClearList() ;
	}
	public void clearText()
	{
		TTT.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

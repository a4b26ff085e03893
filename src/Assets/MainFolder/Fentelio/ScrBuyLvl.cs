/*
 * Makes the attached Button interactable and, when the PlayerPrefs value stored under name + tag
 * equals 1 or countNeedGem is zero, replaces its click handlers with one that asks scrGameManager
 * to spend countNeedGem gems.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrBuyLvl : MonoBehaviour {
	

	private Button btn;
	public int countNeedGem = 1000;
	
	public void Start()
	{
		btn = GetComponent<Button>();
		
		if ((PlayerPrefs.GetInt(name + tag) == 1) || (countNeedGem == 0))
		{
			btn.interactable = true;
			btn.onClick.RemoveAllListeners();
			btn.onClick.AddListener(() =>
			                        {
				if (scrGameManager._Instance.BuyGem(countNeedGem))
				{
				}
			});
		}
		else
		{
			btn.interactable = true;
		}
	}
	
	private void succes()
	{
		PlayerPrefs.SetInt(name + tag, 1);

		btn.onClick.RemoveAllListeners();
		btn.onClick.AddListener(() =>
		                        {
			if (scrGameManager._Instance.BuyGem(countNeedGem))
			{
			}
		});
	}

	

	
}

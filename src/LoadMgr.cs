/*
 * Drives the lobby screen for the first stored character through the XmlTest singleton. Loading
 * creates and saves a default character when none exists, turns EXP into levels and stat points,
 * and shows base stats plus equipment bonuses. The stat buttons spend one point, save and reload
 * the display, and Update hides the upgrade button once points run out. Every method reads
 * characters[0], so the list must be non-empty after Awake.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;
public class LoadMgr : MonoBehaviour
{
	
	public Text HpText;
	public Text DpText;
	public Text AtkText;
	public Text SpdText;

	public GameObject UpButton;

	public Text LevelText;
	public Text PointText;

	public Slider ExpSlider;

	public Text GoldText;
	public Text ExpText;
	void Awake()
	{
		LoadXmlData();
	}
	public void Update()
	{
		if (XmlTest.inst().characters[0].POINT <= 0)
		{
			UpButton.SetActive(false);
		}
		else
		{
			UpButton.SetActive(true);
		}
	}
	public void OnReset()
	{

		if (XmlTest.inst().characters.Count != 0)
		{
			XmlTest.inst().GetLoadData();
		}
		// Default character: ATK 4, DP 3, HP 5, SPD 8, level 1, 200 gold and 5 points; EXP,
		// equipment numbers and bonuses stay 0.
		CharacterInfo newchar = new CharacterInfo();

		newchar.ATK = 4;
		newchar.DP = 3;
		newchar.HP = 5;
		newchar.SPD = 8;
		newchar.level = 1;
		newchar.GOLD = 200;
		newchar.POINT = 5;
		
		XmlTest.inst().characters.Clear();
		XmlTest.inst().characters.Add(newchar);

		// Starter items are SN 0 of Type 0 and SN 0 of Type 1, the types SelectItem treats as body
		// and weapon.
		ITEMINFO Tempinfo = new ITEMINFO();
		Tempinfo.SN = 0;
		Tempinfo.Type = 0;
		XmlTest.inst().characters[0].Item.Add(Tempinfo);
		Tempinfo = new ITEMINFO();
		Tempinfo.SN = 0;
		Tempinfo.Type = 1;
		XmlTest.inst().characters[0].Item.Add(Tempinfo);

		XmlTest.inst().SetSaveData();
		// When reached from LoadXmlData's empty-list branch, this nested call fills the UI, and
		// the outer call then repeats the same steps.
		LoadXmlData();
	}

	void LoadXmlData()
	{
		XmlTest.inst().GetLoadData();
		if (XmlTest.inst().characters.Count == 0)
		{

			OnReset();
		}

		// Each level needs level*100 EXP, and the Slider clamps value to maxValue, so the test
		// fires once EXP reaches the threshold. Example: level 1 with 350 EXP becomes level 2 with
		// 250, then level 3 with 50, gaining 10 points.
		ExpSlider.maxValue = XmlTest.inst().characters[0].level * 100;
		ExpSlider.value = XmlTest.inst().characters[0].EXP;
		while (true) {
			if(ExpSlider.value >= ExpSlider.maxValue)
			{
				XmlTest.inst().characters[0].level++;
				XmlTest.inst().characters[0].EXP =XmlTest.inst().characters[0].EXP- (int)ExpSlider.maxValue;
				XmlTest.inst().characters[0].POINT += 5;
				ExpSlider.maxValue = XmlTest.inst().characters[0].level * 100;
				ExpSlider.value = XmlTest.inst().characters[0].EXP;
				
				XmlTest.inst().SetSaveData();

			}else{
				break;
			}
		}
		int TempInt = 0;
		TempInt = XmlTest.inst().characters[0].ATK + XmlTest.inst().characters[0].EQATK;
		AtkText.text = TempInt.ToString();
		
		TempInt = XmlTest.inst().characters[0].DP + XmlTest.inst().characters[0].EQDP;
		DpText.text = TempInt.ToString();
		
		TempInt = XmlTest.inst().characters[0].HP + XmlTest.inst().characters[0].EQHP;
		HpText.text = TempInt.ToString();
		
		TempInt = XmlTest.inst().characters[0].SPD + XmlTest.inst().characters[0].EQSPD;
		SpdText.text = TempInt.ToString();
		

		LevelText.text = XmlTest.inst().characters[0].level.ToString();
		PointText.text = XmlTest.inst().characters[0].POINT.ToString();
		GoldText.text = "Gold:" + XmlTest.inst().characters[0].GOLD.ToString();
		// The percentage is truncated: 50 of 300 gives 16.67, shown as 16%.
		float Achive = ExpSlider.value / ExpSlider.maxValue;
		Achive *= 100f;
		TempInt = (int)Achive;
		ExpText.text = TempInt.ToString() + "%";
		UnityEventan.LobbyStart (XmlTest.inst().characters[0].level, XmlTest.inst().characters[0].HP,XmlTest.inst().characters[0].DP,XmlTest.inst().characters[0].ATK,XmlTest.inst().characters[0].SPD,XmlTest.inst().characters[0].GOLD, XmlTest.inst().characters[0].EXP);
	}

	public void OnHpUp()
	{
		if (XmlTest.inst().characters[0].POINT >= 1)
		{
			XmlTest.inst().characters[0].POINT--;
			XmlTest.inst().characters[0].HP++;
			XmlTest.inst().SetSaveData();
			LoadXmlData();
		}
	}
	public void OnSpdUp()
	{
		if (XmlTest.inst().characters[0].POINT >= 1)
		{
			XmlTest.inst().characters[0].POINT--;
			XmlTest.inst().characters[0].SPD++;
			XmlTest.inst().SetSaveData();
			LoadXmlData();
		}
	}
	public void OnDpUp()
	{
		if (XmlTest.inst().characters[0].POINT >= 1)
		{
			XmlTest.inst().characters[0].POINT--;
			XmlTest.inst().characters[0].DP++;
			XmlTest.inst().SetSaveData();
			LoadXmlData();
		}
	}
	public void OnAtkUp()
	{
		// ATK can only be raised while it is below SPD; at ATK 8 and SPD 8 the press is ignored.
		if (XmlTest.inst().characters[0].POINT >= 1 && XmlTest.inst().characters[0].ATK < XmlTest.inst().characters[0].SPD)
		{
			XmlTest.inst().characters[0].POINT--;
			XmlTest.inst().characters[0].ATK++;
			XmlTest.inst().SetSaveData();
			LoadXmlData();
		}
	}
}

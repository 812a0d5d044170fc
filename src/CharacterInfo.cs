/*
 * Holds one character's saved stats, gold, level, equipped body and weapon numbers, equipment
 * bonuses and owned items; XmlSerializer writes the item list as an ItemInfos element of ITEMINFO
 * entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class CharacterInfo {
    public int HP;
    public int DP;
    public int ATK;
    public int SPD;
    public int POINT;
    public int EXP;
    public int GOLD;
    public int level;
    public int Body;
    public int Weapon;
    public int EQHP;
    public int EQDP;
    public int EQATK;
    public int EQSPD;
    [XmlArray("ItemInfos")]
    [XmlArrayItem("ITEMINFO")]
    public List<ITEMINFO> Item = new List<ITEMINFO>();
}

public class ITEMINFO {
    public int SN;
    public int Type;
}

/*
 * Runs a horizontal shop carousel of bodies in the scene named "BodyShop" and of weapons in any
 * other scene. Item slots sit 5 units apart on x, so rounding x to the nearest multiple of 5 gives
 * the selected SN. A single-touch drag moves the object; otherwise it eases toward the nearest
 * slot, and FixedUpdate shows name, price and bonuses once it is within 1 unit of that slot and
 * clamps x to the allowed range. The button handlers buy unowned items with gold or equip owned
 * ones, then rebuild equipment bonuses, save through XmlTest and load scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectItem : MonoBehaviour {
    public GameObject SelectButton;
    public Text ButtonText;
    public Text NameText;
    public Text GoldText;
    public Text HPText;
    public Text WPText;
    public Text ATKText;
    public Text MPText;
    private float Timer;
    /// <summary>
    /// Slot position the carousel eases toward, reset by KeyCheck each frame while not dragging;
    /// FixedUpdate compares against it to decide whether to show the item panel.
    /// </summary>
    private Vector3 TargetPos;
    /// <summary>
    /// Touch position from the previous frame, so each Moved phase translates only by the change
    /// since then.
    /// </summary>
    private Vector3 PrePos;
	// Use this for initialization
	void Start () {
        TargetPos = this.transform.position;
        XmlTest.inst().GetLoadData();
        GoldText.text = "Gold:" + XmlTest.inst().characters[0].GOLD.ToString();
        // When the list is empty, the starter pair (SN 0 body, SN 0 weapon) is restored and saved,
        // matching LoadMgr.OnReset.
        if(XmlTest.inst().characters[0].Item.Count == 0) {
            ITEMINFO TempInfo = new ITEMINFO();
            TempInfo.SN = 0;
            TempInfo.Type = 0;
            XmlTest.inst().characters[0].Item.Add(TempInfo);
            TempInfo = new ITEMINFO();
            TempInfo.SN = 0;
            TempInfo.Type = 1;
            XmlTest.inst().characters[0].Item.Add(TempInfo);
            XmlTest.inst().SetSaveData();
        }
        // Starts on the equipped item's slot at x = SN*5; for example Body 2 puts the carousel at
        // x 10.
        if (Application.loadedLevelName.Equals("BodyShop")) {
            this.transform.position = new Vector3(XmlTest.inst().characters[0].Body * 5f, this.transform.position.y, this.transform.position.z);
        }
        else {
            this.transform.position = new Vector3(XmlTest.inst().characters[0].Weapon * 5f, this.transform.position.y, this.transform.position.z);
        }
	}
    /// <summary>
    /// Returns the first owned entry whose SN equals the selected slot and whose Type matches the
    /// scene (0 body, 1 weapon), or null when the item is not owned.
    /// </summary>
    ITEMINFO CheckMyItem() {
        int Sn = GetSelectItemIndex();
        for (int ix = 0; ix < XmlTest.inst().characters[0].Item.Count; ix++) {
            if (Application.loadedLevelName.Equals("BodyShop")) {
                if (Sn == XmlTest.inst().characters[0].Item[ix].SN && XmlTest.inst().characters[0].Item[ix].Type == 0) {
                    return XmlTest.inst().characters[0].Item[ix];
                }
            }
            else {
                if (Sn == XmlTest.inst().characters[0].Item[ix].SN && XmlTest.inst().characters[0].Item[ix].Type == 1) {
                    return XmlTest.inst().characters[0].Item[ix];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Equips an owned body; otherwise tries to buy it, which does not equip it, and the next
    /// FixedUpdate then shows "Play" for it.
    /// </summary>
    public void ItemBodyCheck() {
        ITEMINFO TempInfo = CheckMyItem();
        if (TempInfo != null) {
            Select(TempInfo.SN, 0);
        }
        else {
            BuyItem(GetSelectItemIndex(), 0);
        }
    }
    public void ItemWeaponCheck() {
        ITEMINFO TempInfo = CheckMyItem();
        if (TempInfo != null) {
            Select(TempInfo.SN, 1);
        }
        else {
            BuyItem(GetSelectItemIndex(), 1);
        }
    }
    /// <summary>
    /// Price by type and SN; any SN not listed returns -1.
    /// </summary>
    int PriceCheck(int Sn,int Type) {
        if (Type == 0) {
            switch ((ItemManager.BodySN)Sn) {
                case ItemManager.BodySN.Skull:
                    return 300;
                case ItemManager.BodySN.Turtle:
                    return 300;
                case ItemManager.BodySN.Swindler:
                    return 300;
                case ItemManager.BodySN.Penguin:
                    return 450;
            }
        }
        else {
            switch ((ItemManager.WeaponSN)Sn) {
                case ItemManager.WeaponSN.WoodStaff:
                    return 500;
                case ItemManager.WeaponSN.ShortSword:
                    return 600;
            }
        }
        return -1;
    }
    /// <summary>
    /// Bonus table per item; every weapon case leaves all four bonuses at 0.
    /// </summary>
    ItemStateInfo EQSetting(int Sn, int Type) {
        ItemStateInfo ItInfo = new ItemStateInfo();
        if (Type == 0) {
            switch ((ItemManager.BodySN)Sn) {
                case ItemManager.BodySN.Skull:
                    ItInfo.EQATK = 10;
                    ItInfo.EQSPD = 10;
                    break;
                case ItemManager.BodySN.Turtle:
                    ItInfo.EQHP = 20;
                    break;
                case ItemManager.BodySN.Swindler:
                    ItInfo.EQDP = 20;
                    break;
                case ItemManager.BodySN.Penguin:
                    ItInfo.EQHP = 15;
                    ItInfo.EQDP = 15;
                    break;
            }
        }
        else {
            switch ((ItemManager.WeaponSN)Sn) {
                case ItemManager.WeaponSN.WoodStaff:
                    break;
                case ItemManager.WeaponSN.ShortSword:
                    break;
            }
        }
        return ItInfo;
    }
    /// <summary>
    /// Gold equal to the price is enough; the price is charged, the entry appended and the data
    /// saved, but the item is not equipped.
    /// </summary>
    void BuyItem(int Sn ,int Type) {
        if (PriceCheck(Sn, Type) <= XmlTest.inst().characters[0].GOLD) {
            XmlTest.inst().GetLoadData();
            XmlTest.inst().characters[0].GOLD -= PriceCheck(Sn, Type);
            GoldText.text = "Gold:" + XmlTest.inst().characters[0].GOLD.ToString();
            ITEMINFO TempInfo = new ITEMINFO();
            TempInfo.SN = Sn;
            TempInfo.Type = Type;
            XmlTest.inst().characters[0].Item.Add(TempInfo);
            XmlTest.inst().SetSaveData();
        }
    }
    /// <summary>
    /// The four bonus fields are zeroed and rebuilt from the current body and weapon, so bonuses
    /// from earlier equipment never add up. Example: Penguin body with any weapon gives EQHP 15 and
    /// EQDP 15. The data is saved before scene 0 loads.
    /// </summary>
    void Select(int SN ,int Type) {
        XmlTest.inst().GetLoadData();
        if (Type == 0) {
            XmlTest.inst().characters[0].Body = SN;
        }
        else {
            XmlTest.inst().characters[0].Weapon = SN;
        }
        XmlTest.inst().characters[0].EQATK = 0;
        XmlTest.inst().characters[0].EQDP = 0;
        XmlTest.inst().characters[0].EQHP = 0;
        XmlTest.inst().characters[0].EQSPD = 0;
        ItemStateInfo ItaInfo = EQSetting(XmlTest.inst().characters[0].Body, 0);
        XmlTest.inst().characters[0].EQATK += ItaInfo.EQATK;
        XmlTest.inst().characters[0].EQDP += ItaInfo.EQDP;
        XmlTest.inst().characters[0].EQHP += ItaInfo.EQHP;
        XmlTest.inst().characters[0].EQSPD += ItaInfo.EQSPD;
        ItaInfo = EQSetting(XmlTest.inst().characters[0].Weapon, 1);
        XmlTest.inst().characters[0].EQATK += ItaInfo.EQATK;
        XmlTest.inst().characters[0].EQDP += ItaInfo.EQDP;
        XmlTest.inst().characters[0].EQHP += ItaInfo.EQHP;
        XmlTest.inst().characters[0].EQSPD += ItaInfo.EQSPD;
        XmlTest.inst().SetSaveData();
        Application.LoadLevel(0);
    }
    // Touch phases last one frame, so they are read every frame and not per physics step.
    void Update () {
        KeyCheck();
    }
	private void FixedUpdate () {
        // The panel appears only once the carousel has nearly settled on its slot; while it is
        // moving the button and name are hidden.
        if (Vector3.Distance(this.transform.position, TargetPos) < 1f) {
            SelectButton.SetActive(true);
            NameText.gameObject.SetActive(true);
            int Sn = GetSelectItemIndex();
            if (Application.loadedLevelName.Equals("BodyShop")) {
                NameText.text = ((ItemManager.BodySN)Sn).ToString();
                ButtonText.text = PriceCheck(Sn, 0).ToString() + "G";
                ItemStateInfo ItemInfo = EQSetting(Sn, 0);
                HPText.text = ItemInfo.EQHP.ToString();
                WPText.text = ItemInfo.EQDP.ToString();
                ATKText.text = ItemInfo.EQATK.ToString();
                MPText.text = ItemInfo.EQSPD.ToString();
            }
            else {
                NameText.text = ((ItemManager.WeaponSN)Sn).ToString();
                ButtonText.text = PriceCheck(Sn, 1).ToString() + "G";
                ItemStateInfo ItemInfo = EQSetting(Sn, 1);
                HPText.text = ItemInfo.EQHP.ToString();
                WPText.text = ItemInfo.EQDP.ToString();
                ATKText.text = ItemInfo.EQATK.ToString();
                MPText.text = ItemInfo.EQSPD.ToString();
            }
            // Owned items show "Play" in place of their price.
            ITEMINFO TempInfo = CheckMyItem();
            if (TempInfo != null) {
                ButtonText.text = "Play";
            }
        }
        else {
            SelectButton.SetActive(false);
            NameText.gameObject.SetActive(false);
        }
        // Clamps x to 0..20 in the body shop (slots 0 to 4) and 0..10 otherwise (slots 0 to 2).
        if (this.transform.position.x < 0) {
            this.transform.position = new Vector3(0, this.transform.position.y, this.transform.position.z);
        }
        if (Application.loadedLevelName.Equals("BodyShop")) {
            if (this.transform.position.x > 20) {
                this.transform.position = new Vector3(20, this.transform.position.y, this.transform.position.z);
            }
        }
        else {
            if (this.transform.position.x > 10) {
                this.transform.position = new Vector3(10, this.transform.position.y, this.transform.position.z);
            }
        }
	}
    /// <summary>
    /// Rounds x to the nearest multiple of 5 and divides by 5. Example: x 7.4 leaves remainder 2.4
    /// and gives 1; x 7.6 leaves 2.6 and gives 2; a remainder of exactly 2.5 rounds down.
    /// </summary>
    int GetSelectItemIndex() {
        float Pos;
        int Pos2;
        Pos = this.transform.position.x / 5;
        Pos2 = (int)Pos;
        Pos2 *= 5;
        Pos = this.transform.position.x - Pos2;
        if (Pos > 2.5f) {
            Pos2 += 5;
        }
        return Pos2 / 5;
    }
    /// <summary>
    /// A drag translates the object by the negative horizontal touch delta times deltaTime, so
    /// swiping left raises x; a 50-pixel move in a 0.02 s frame shifts it 1 unit to the left.
    /// </summary>
    void KeyCheck() {
        if (Input.touchCount == 1) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                PrePos = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                Vector3 Temp = Input.GetTouch(0).position;
                Temp -= PrePos;
                this.transform.Translate(new Vector3(-(Temp.x * Time.deltaTime), 0, 0));
                PrePos = Input.GetTouch(0).position;
            }
        }
        else {
            // Applies the same rounding as GetSelectItemIndex but keeps the slot's x; the Lerp
            // covers a deltaTime fraction of the gap each frame, so the object approaches the slot
            // without landing exactly on it.
            float Pos;
            int Pos2;
            Pos = this.transform.position.x / 5;
            Pos2 = (int)Pos;
            Pos2 *= 5;
            Pos = this.transform.position.x - Pos2;
            if (Pos > 2.5f) {
                Pos2 += 5;
            }
            TargetPos.Set(Pos2 , TargetPos.y, TargetPos.z);
            this.transform.position = Vector3.Lerp(this.transform.position, TargetPos, Time.deltaTime);
        }
    }
    /// <summary>
    /// Bonus bundle returned by EQSetting; fields an item does not set stay 0.
    /// </summary>
    private struct ItemStateInfo {
        public int EQATK;
        public int EQDP;
        public int EQHP;
        public int EQSPD;
    }
}

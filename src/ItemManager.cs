using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public enum BodySN {Nude, Skull, Turtle, Swindler, Penguin, End };
    public enum WeaponSN { IronSpear, WoodStaff, ShortSword, End };
    public struct ITEMEQUIP
    {
        public int SN;
        public int Type;
        public GameObject ItemPrefab;
    }

    /// <summary>
    /// Set in Awake to the instance that awoke last, so other code can reach the manager through
    /// it.
    /// </summary>
    public static ItemManager current;
    
    GameObject m_Equip;
    /// <summary>
    /// Each entry is a mount point whose name must match a child of the loaded body prefab, because
    /// EquipBodyItem looks that child up by name.
    /// </summary>
    public GameObject[] EquipArr;
    public GameObject WeaponR;
    public GameObject WeaponL;
    
    void Awake ()
    {
        current = this;
    }

    public void LoadEquip(BodySN BodySN, WeaponSN WeaponSN)
    {        
        m_Equip = Resources.Load<GameObject>("Prefab/Body/" + BodySN.ToString());

        HitMaterial Hit = this.GetComponent<HitMaterial>();        
        // This array is rebuilt on each call, so its entries line up by index with EquipArr.
        Hit.matArr = new MeshRenderer[EquipArr.Length];

        for(int i = 0; i < EquipArr.Length; ++i )
        {
            EquipBodyItem(EquipArr[i]);
            Hit.matArr[i] = EquipArr[i].transform.GetChild(0).GetComponent<MeshRenderer>();
        }

        // Weapon prefabs are named after the enum value plus "R" or "L". If a prefab is missing,
        // Load returns null and that hand stays empty.
        m_Equip = Resources.Load<GameObject>("Prefab/Weapon/" + WeaponSN.ToString() + "R");
        if (m_Equip)
        {
            GameObject Obj = GameObject.Instantiate(m_Equip);
            // The prefab's local pose is saved before reparenting and reapplied afterwards, so it
            // ends up as an offset from the hand.
            Vector3 Pos = Obj.transform.localPosition;
            Quaternion Rot = Obj.transform.localRotation;
                
            Obj.transform.parent = WeaponR.transform;
            Obj.transform.localPosition = Pos;
            Obj.transform.localRotation = Rot;
        }
            

        m_Equip = Resources.Load<GameObject>("Prefab/Weapon/" + WeaponSN.ToString() + "L");
        if (m_Equip)
        {
            GameObject Obj = GameObject.Instantiate(m_Equip);
            Vector3 Pos = Obj.transform.localPosition;
            Quaternion Rot = Obj.transform.localRotation;
                
            Obj.transform.parent = WeaponL.transform;
            Obj.transform.localPosition = Pos;
            Obj.transform.localRotation = Rot;
        }
    }

    void Update()
    {

    }

    void EquipBodyItem(GameObject EquipObj)
    {
        // m_Equip must already hold the body prefab. The call throws if that prefab or the named
        // child is missing.
        GameObject Obj = GameObject.Instantiate(m_Equip.transform.FindChild(EquipObj.name).gameObject);
        Obj.transform.parent = EquipObj.transform;
        Obj.transform.localPosition = new Vector3();
        // This sets the world rotation to identity, not the rotation relative to the mount.
        Obj.transform.rotation = Quaternion.identity;
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps pooled objects inactive for reuse, each with the prefab it was made from.
/// </summary>
public class ObjectPool : MonoBehaviour {

    public static ObjectPool current;

    List<GameObject> m_Pooled = new List<GameObject>();
    Dictionary<GameObject, GameObject> m_Prefab = new Dictionary<GameObject, GameObject>();

    void Awake()
    {
        current = this;
    }

    /// <summary>
    /// Returns a kept inactive object made from prefab, else a new inactive instance.
    /// </summary>
    public GameObject GetPooledObject(GameObject prefab)
    {
        for (int i = 0; i < m_Pooled.Count; i++)
        {
            if (m_Prefab[m_Pooled[i]] == prefab)
            {
                GameObject Obj = m_Pooled[i];
                m_Pooled.RemoveAt(i);
                return Obj;
            }
        }
        GameObject NewObj = Instantiate(prefab);
        NewObj.SetActive(false);
        m_Prefab[NewObj] = prefab;
        return NewObj;
    }

    public void PoolObject(GameObject Obj)
    {
        Obj.SetActive(false);
        if (!m_Pooled.Contains(Obj))
        {
            m_Pooled.Add(Obj);
        }
    }
}

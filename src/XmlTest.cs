using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Single shared instance, created on the first inst() call, holding the saved characters in
/// test.xml.
/// </summary>
public class XmlTest
{
    #region Static

    public static XmlTest current;

    #endregion Static

    #region Fields

    public List<CharacterInfo> characters = new List<CharacterInfo>();

    #endregion Fields

    #region Properties

    public static XmlTest inst()
    {
        if (current == null)
        {
            current = new XmlTest();
        }

        return current;
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// FileMode.Create truncates the file, so each save writes the whole list.
    /// </summary>
    public void SetSaveData()
    {
        string path = Application.persistentDataPath;
        path += "/test.xml";
        XmlSerializer serializer = new XmlSerializer(typeof(List<CharacterInfo>));
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, characters);
        }
    }

    /// <summary>
    /// With no file, characters keeps its current contents.
    /// </summary>
    public void GetLoadData()
    {
        string path = Application.persistentDataPath;
        path += "/test.xml";
        if (File.Exists(path))
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<CharacterInfo>));
            using (FileStream stream = new FileStream(path, FileMode.Open))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.XmlResolver = null;
                characters = serializer.Deserialize(XmlReader.Create(stream, settings)) as List<CharacterInfo>;
            }
        }
    }

    #endregion Methods
}

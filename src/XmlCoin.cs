/*
 * Holds the saved CharacterCoin list in one shared instance and moves it to and from
 * "testCoin.xml" in the app's persistent data folder. Callers get the instance from inst(), fill
 * m_Data with GetLoadData, change entries, and write the whole list back with SetSaveData. Each
 * save replaces the file, and a load replaces m_Data only when the file exists.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System;

public class XmlCoin
{
    #region Static

    public static XmlCoin current;

    #endregion Static

    #region Fields

    /// <summary>
    /// These attributes apply only if an XmlCoin itself is serialized; the methods here serialize
    /// the list directly, so the file uses the list's default element names.
    /// </summary>
    [XmlArray("Characters"), XmlArrayItem("CharacterCoin")]
    public List<CharacterCoin> m_Data = new List<CharacterCoin>();


    #endregion Fields

    #region Properties

    public static XmlCoin inst()
    {
        // Created on first use; later calls return the same object, so every caller shares one
        // m_Data.
        if (current == null)
        {
            current = new XmlCoin();


        }

        return current;

 
    }


    #endregion Properties

    #region Methods

    public void SetSaveData()
    {
        string path = Application.persistentDataPath;
        path += "/testCoin.xml";
        XmlSave(path);
    }
                        

    public void GetLoadData()
    {
        string path = Application.persistentDataPath;
        path += "/testCoin.xml";
        // With no file, m_Data is left as it was, which LoadXmlData relies on to detect a first
        // run.
        if (File.Exists(path))
        {
            m_Data = XmlLoadUTF8(path);
        }
    }
    

    void XmlSaveUTF8(string path)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(List<CharacterCoin>));
        // FileMode.Create overwrites any existing file, so the saved list is always exactly
        // m_Data.
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
            serializer.Serialize(writer, m_Data);
        }
        // Also writes a status message to the GUIText on the object named "Result Text".
        GameObject.Find("Result Text").GetComponent<GUIText>().text = "파일 저장 완료";
    }

    void XmlSave(string path)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(List<CharacterCoin>));
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, m_Data);
        }
    }

    void XmlSave(Type type, string path)
    {
        // The serializer is built for the given type but still writes m_Data, so that type must
        // accept a List<CharacterCoin>.
        XmlSerializer serializer = new XmlSerializer(type);
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, m_Data);
        }
        GameObject.Find("Result Text").GetComponent<GUIText>().text = "파일 저장 완료";
    }
    
    public List<CharacterCoin> XmlLoadUTF8(string path)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(List<CharacterCoin>));
        using (FileStream stream = new FileStream(path, FileMode.Open))
        {
            StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
            XmlReaderSettings settings = new XmlReaderSettings();
            // A null resolver keeps the reader from fetching external DTDs or entities while
            // parsing.
            settings.XmlResolver = null;
            return serializer.Deserialize(XmlReader.Create(reader, settings)) as List<CharacterCoin>;
        }
    }

    public List<CharacterCoin> XmlLoad(string path)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(List<CharacterCoin>));
        using (FileStream stream = new FileStream(path, FileMode.Open))
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.XmlResolver = null;
            // Without a StreamReader, the XmlReader detects the encoding from the file itself.
            return serializer.Deserialize(XmlReader.Create(stream, settings)) as List<CharacterCoin>;
        }
    }
    #endregion Methods
}

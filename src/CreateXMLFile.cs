using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System;
using UnityEngine;

public class CreateXMLFile : MonoBehaviour {

    string ServerDetails;
    string data;

    string GetServerDetailsURL = "https://" + SFS.databaseAddress + "/index.php/Web_service/serverconfire";

    string FileName = "ServerCredetial";
    // Use this for initialization
    void Start () {
        StartCoroutine(GetServerDetail());
    }

    IEnumerator GetServerDetail()
    {
        Debug.Log("GetServerDetails url------------------------------------------- : " + GetServerDetailsURL);
        WWW RequestForServerDetail = new WWW(GetServerDetailsURL);
        yield return RequestForServerDetail;
        Debug.Log("ResponseForServerDetail : " + RequestForServerDetail.text);
        if (!string.IsNullOrEmpty(RequestForServerDetail.text))
        {
            ServerDetails = RequestForServerDetail.text;
            string savedFileLocation = saveLocation + FileName;
            if (!File.Exists(savedFileLocation))
            {
                CreateXML();
                Debug.Log("File Was not Exist");
            }
            else
            {
                LoadXML(saveLocation,FileName);
                Debug.Log("data :: " + data);
                Debug.Log("File Was  Exist");
            }
        }
    }



	// Update is called once per frame
	void Update () {
		
	}

    void CreateXML()
    {

        StreamWriter writer;
        FileInfo t = new FileInfo(Application.persistentDataPath + "\\" + FileName);
        if (!t.Exists)
        {
            writer = t.CreateText();
        }
        else
        {
            t.Delete();
            writer = t.CreateText();
        }
        writer.Write(ServerDetails);
        writer.Close();
        if (!Directory.Exists(saveLocation))
        {
            Directory.CreateDirectory(saveLocation);
        }

        else
        {
            Debug.Log("saveLocation  found :: " + saveLocation);
        }

        File.Move(Application.persistentDataPath + "\\" + FileName, saveLocation + FileName);
        Debug.Log("File written.");
    }

    public static string saveLocation
    {
        get
        {
            string newSaveLocation = string.Empty;
            string[] MyFilePath = Application.persistentDataPath.Split('/');
            int libraryIndex = 0;
            for (int i = 0; i < MyFilePath.Length; i++)
            {
                if (MyFilePath[i].Contains("Android") || MyFilePath[i].Contains("android"))
                {
                    libraryIndex = i;
                    break;
                }
            }

            for (int i = 0; i <= libraryIndex; i++)
            {
                newSaveLocation += MyFilePath[i] + "/";
            }
            newSaveLocation += "TeenPatti/";
            return newSaveLocation;
        }
    }

    void LoadXML(string path,string fileName)
    {
        StreamReader r = File.OpenText(path + fileName);
        string _info = r.ReadToEnd();
        r.Close();
        data = _info;
        Debug.Log("File Read");
    }

    void OnGUI()
    {
    }

}

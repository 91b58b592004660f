/*
 * On Start, fetches server configuration text from a URL built from SFS.databaseAddress and keeps
 * a copy in a "TeenPatti" folder derived from the persistent data path. If no saved copy exists,
 * CreateXML writes the fresh reply there. Otherwise LoadXML reads the existing file into data, and
 * the new reply is not written. Both branches find the file through the saveLocation path rule.
 */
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
        // An empty reply, as after a failed request, skips both writing and reading.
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
        // The text is written first in the persistent data folder, replacing any earlier file of
        // that name, and is then moved into saveLocation.
        FileInfo file = new FileInfo(Application.persistentDataPath + "\\" + FileName);
        if (!file.Exists)
        {
            writer = file.CreateText();
        }
        else
        {
            file.Delete();
            writer = file.CreateText();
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

        // File.Move throws if the destination already exists. GetServerDetail calls this method
        // only when that file is absent.
        File.Move(Application.persistentDataPath + "\\" + FileName, saveLocation + FileName);
        Debug.Log("File written.");
    }

    public static string saveLocation
    {
        get
        {
            string newSaveLocation = string.Empty;
            // For example, "/storage/emulated/0/Android/data/app/files" has "Android" at segment
            // 4, which gives "/storage/emulated/0/Android/TeenPatti/".
            string[] folders = Application.persistentDataPath.Split('/');
            // If no segment contains "Android", the index stays 0 and only the first segment is
            // kept, so "C:/data/app" becomes "C:/TeenPatti/".
            int androidIndex = 0;
            for (int i = 0; i < folders.Length; i++)
            {
                if (folders[i].Contains("Android") || folders[i].Contains("android"))
                {
                    androidIndex = i;
                    break;
                }
            }

            for (int i = 0; i <= androidIndex; i++)
            {
                newSaveLocation += folders[i] + "/";
            }
            newSaveLocation += "TeenPatti/";
            return newSaveLocation;
        }
    }

    void LoadXML(string path,string fileName)
    {
        StreamReader reader = File.OpenText(path + fileName);
        data = reader.ReadToEnd();
        reader.Close();
        Debug.Log("File Read");
    }

    void OnGUI()
    {
    }

}

/*
 * Reads the device's GPS position through Unity's location service and turns it into a city and
 * state name. Each time the component is enabled, it hides the loader, makes the login button
 * clickable and starts LoactionTraceStart. That coroutine waits briefly, then polls the service
 * until it leaves the Initializing state. On a successful fix it copies the coordinates into
 * static fields and into MyInfo, then starts GetCityData, which sends those coordinates to the
 * Google Maps Geocoding API and stores the returned names. Results are static, so other scripts
 * can read the last known location without a reference to this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SimpleJSON;

public class GetPlayerLocation : MonoBehaviour
{

    /// <summary>
    /// Starting coordinates, kept until a successful fix overwrites them; GetCityData always
    /// formats these two fields into its request, whatever their current values.
    /// </summary>
    public static float playerLatitude = 26.9124f;
    public static float playerLongitude = 75.7870f;
    /// <summary>
    /// Filled only by GetCityData from the first geocoding result; a field stays empty when no
    /// address component has the matching type.
    /// </summary>
    public static string cityName_ = string.Empty;
    public static string stateName_ = string.Empty;

    /// <summary>
    /// Holds the raw fix values joined into one string; nothing in this class reads it back.
    /// </summary>
    public static string playerLocation;

    /// <summary>
    /// Both references are optional; every use is null-checked, so the component also works in
    /// scenes that lack them.
    /// </summary>
    public GameObject loader, loginButton;

    public static float playerLatitude_;
    public static float playerLongitude_;
    // Use this for initialization
    void OnEnable()
    {
        if (loader != null)
        {
            loader.SetActive(false);
        }
        if (loginButton != null)
        {
            loginButton.GetComponent<Button>().interactable = true;
        }
        // Restarting on every enable means each re-enable asks the device for a fresh position.
        StartCoroutine(LoactionTraceStart());
    }


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LoactionTraceStart()
    {
        yield return new WaitForSeconds(0.3f);
        
        // When the user has turned location off, no fix can arrive, so the coroutine stops here;
        // the toast is suppressed in the "Splash" scene.
        if (!Input.location.isEnabledByUser)
        {
            if (loader != null)
            {
                loader.SetActive(false);
            }
            if (SceneManager.GetActiveScene().name != "Splash")
            {
                MessageManager.instance.ShowToastMessage("Please enable your GPS!");
            }
            yield break;
        }

        Input.location.Start();

        // Poll budget of 100 checks one second apart, so the wait is roughly 100 seconds at most.
        int maxWait = 100;

        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
        {
            Debug.Log(maxWait.ToString());
            yield return new WaitForSeconds(1);
            maxWait--;
        }
        Debug.Log("inside");
        // maxWait reaches 0 only if the service was still initializing on every poll. Example: if
        // it reaches Running after 3 polls, maxWait is 97 and this branch is skipped. Unlike the
        // other failure paths, this toast is shown in every scene.
        if (maxWait < 1)
        {
            Input.location.Stop();
            if (loader != null)
            {
                loader.SetActive(false);
            }
            MessageManager.instance.ShowToastMessage("Unable to fetch your location!");
            yield break;
        }

        // A Failed status carries no usable data; like the disabled-GPS case, the toast is hidden
        // on "Splash".
        if (Input.location.status == LocationServiceStatus.Failed)
        {
            if (loader != null)
            {
                loader.SetActive(false);
            }
            if (SceneManager.GetActiveScene().name != "Splash")
            {
                MessageManager.instance.ShowToastMessage("Unable to fetch your location!");
            }
            yield break;
        }

        Debug.Log("Location: " + Input.location.lastData.latitude + " " + Input.location.lastData.longitude + " " + Input.location.lastData.altitude + " " + Input.location.lastData.horizontalAccuracy + " " + Input.location.lastData.timestamp);
        playerLocation = string.Empty + Input.location.lastData.latitude + string.Empty + Input.location.lastData.longitude + string.Empty + Input.location.lastData.altitude + string.Empty + Input.location.lastData.horizontalAccuracy + string.Empty + Input.location.lastData.timestamp;
        Debug.Log("playerLatitude" + Input.location.lastData.latitude);
        Debug.Log("playerLongitude" + Input.location.lastData.longitude);
        // The coordinates must be stored before GetCityData starts, because it reads
        // playerLatitude and playerLongitude instead of taking parameters.
        playerLatitude = Input.location.lastData.latitude;

        playerLongitude = Input.location.lastData.longitude;

        MyInfo.latitude = Input.location.lastData.latitude;
        MyInfo.longitude = Input.location.lastData.longitude;
        // GetCityData first yields a frame, so the Stop below runs before the request is sent;
        // this is harmless because the coordinates are already copied.
        StartCoroutine(GetCityData());
        // Stop service if there is no need to query location updates continuously
        Input.location.Stop();
    }


    IEnumerator GetCityData()
    {
        string getLocationService = "https://maps.googleapis.com/maps/api/geocode/json?latlng={0},{1}&key=YOUR_GOOGLE_MAPS_API_KEY";

        // Invariant culture keeps '.' as the decimal separator, so a locale that uses ',' cannot
        // corrupt the latlng pair in the URL.
        string FinalService = string.Format(System.Globalization.CultureInfo.InvariantCulture, getLocationService, playerLatitude, playerLongitude);
        yield return null;
        WWW www = new WWW(FinalService);
        yield return www;
        // On a request error the coroutine ends silently, leaving the loader, the login button and
        // the stored names unchanged.
        if (!string.IsNullOrEmpty(www.error))
        {
            yield break;
        }
        Debug.Log(" output" + www.text);
        // -1 means "no component found"; the ternaries below turn that into an empty string.
        int cityIndex = -1, stateIndex = -1;
        Debug.Log("FinalService" + www.text);
        JSONNode response = JSON.Parse(www.text);
        JSONArray data = response["results"].AsArray;
        // Only the first result's address components are examined.
        JSONArray getComponents = data[0]["address_components"].AsArray;
        // A component whose types include administrative_area_level_2 is treated as the city, and
        // one with administrative_area_level_1 as the state; if several match, the last index wins
        // because later matches overwrite earlier ones.
        for (int i = 0; i < getComponents.Count; i++)
        {
            JSONArray getType = getComponents[i]["types"].AsArray;
            Debug.Log("type : " + getType.Count);
            for (int j = 0; j < getType.Count; j++)
            {
                if (getType[j].Value == "administrative_area_level_2")
                {
                    cityIndex = i;
                }


                if (getType[j].Value == "administrative_area_level_1")
                {
                    stateIndex = i;
                }


            }
        }

        cityName_ = cityIndex < 0 ? string.Empty : (string)getComponents[cityIndex]["long_name"];
        stateName_ = stateIndex < 0 ? string.Empty : (string)getComponents[stateIndex]["long_name"];
        // The login button and the loader are reset only after a response has been parsed.
        if (loginButton != null)
        {
            loginButton.GetComponent<Button>().interactable = true;
        }
        if (loader != null)
        {
            loader.SetActive(false);
        }
    }

    /// <summary>
    /// Only writes a log line.
    /// </summary>
    public void RecordSound()
    {
        Debug.Log("sound recording!!");
    }
}

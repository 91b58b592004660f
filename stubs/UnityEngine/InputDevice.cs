// Plain stand-in for the Unity engine's Input: no keys are pressed, and Input.location is a stand-in device that
// answers from env STANDIN_LOCATION="lat,lon" (location off when unset).
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static LocationService location { get; } = new LocationService();
    }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
        public float altitude { get; internal set; }
        public float horizontalAccuracy { get; internal set; }
        public double timestamp { get; internal set; }
    }

    public class LocationService
    {
        LocationInfo data;
        static string[] Setting()
        {
            var s = Environment.GetEnvironmentVariable("STANDIN_LOCATION");
            return string.IsNullOrWhiteSpace(s) ? null : s.Split(',');
        }
        public bool isEnabledByUser { get { return Setting() != null; } }
        public LocationServiceStatus status { get; private set; }
        public LocationInfo lastData { get { return status == LocationServiceStatus.Running ? data : default(LocationInfo); } }

        // The fix is there at once: the setting gives latitude and longitude; the rest stays 0.
        public void Start()
        {
            var s = Setting();
            float lat = 0, lon = 0;
            var f = CultureInfo.InvariantCulture;
            if (s == null || s.Length < 2 || !float.TryParse(s[0], NumberStyles.Float, f, out lat) || !float.TryParse(s[1], NumberStyles.Float, f, out lon))
            { status = LocationServiceStatus.Failed; return; }
            data = new LocationInfo
            {
                latitude = lat, longitude = lon,
                timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0
            };
            status = LocationServiceStatus.Running;
        }
        public void Stop() { status = LocationServiceStatus.Stopped; }
    }
}

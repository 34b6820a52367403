// Stand-in for the analytics service: design events are recorded in a list and logged as "[GA] ...".
using System.Collections.Generic;
using System.Globalization;

namespace GA
{
    public static class API
    {
        public static class Design
        {
            /// <summary>Every event sent: "name", "name value" or "name value x y z".</summary>
            public static List<string> Events = new List<string>();

            public static void NewEvent(string name) { Add(name); }
            public static void NewEvent(string name, float value) { Add(name + " " + F(value)); }
            public static void NewEvent(string name, float value, float x, float y, float z)
            {
                Add(name + " " + F(value) + " " + F(x) + " " + F(y) + " " + F(z));
            }
            static string F(float v) { return v.ToString(CultureInfo.InvariantCulture); }
            static void Add(string e)
            {
                Events.Add(e);
                UnityEngine.Host.Out.WriteLine("[GA] " + e);
            }
        }
    }
}

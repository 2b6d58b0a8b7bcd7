/*
 * Plain serializable holder of a route step, description and time, all as strings.
 */
using System;

namespace PrintUtil
{
    [Serializable]
    public class Route
    {
        public string step { get; set; }
        public string stepDesc { get; set; }
        public string dateTime { get; set; }
    }
}

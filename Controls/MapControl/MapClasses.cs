using System.Collections.Generic;
using System.Drawing;

namespace MapControl.Classes
{
    /// <summary>Images the map settings name for the nodes of an e-mail's path.</summary>
    public enum Node { Image_Anonymous_Proxy, Image_Hop_Server, Image_Source_IP, Image_Destination_IP }

    /// <summary>How a key is drawn in the legend.</summary>
    public enum KeyType { Graphical, Others }

    /// <summary>Colour of a marker.</summary>
    public enum SysMarkerType { Yellow, Others }

    /// <summary>Map provider asked for (no tiles are loaded: markers and routes are drawn on a plain panel).</summary>
    public enum SysMapProvider { GMap, GoogleMap }

    /// <summary>Where tiles would come from (no tiles are loaded).</summary>
    public enum SysAccessMode { Local, ServerAndCache }

    /// <summary>A position: latitude and longitude in degrees.</summary>
    public class Points
    {
        public Points(double p_dblLatitude, double p_dblLongitude)
        {
            Lat = p_dblLatitude;
            Lng = p_dblLongitude;
        }

        public double Lat { get; }
        public double Lng { get; }
    }

    /// <summary>A point shown on the map.</summary>
    public class Marker
    {
        public Points MarkerPoint;
        public bool bUseBitMap;
        public SysMarkerType markerType = SysMarkerType.Others;
        /// <summary>What the marker stands for (an IP address or an object); shown as its label.</summary>
        public object Tag;
    }

    /// <summary>How the line to a destination is drawn.</summary>
    public class Route
    {
        public Color RouteColor = Color.DarkOrange;
        public float RouteWidth = 2f;
    }

    /// <summary>Tag of a drawn route.</summary>
    public class GMapRouteTag
    {
    }

    /// <summary>A source marker and the destinations it has routes to.</summary>
    public class MapEntry
    {
        public Marker SourceNode = new Marker();
        public Dictionary<Marker, Route> DestinationNodes = new Dictionary<Marker, Route>();
    }

    /// <summary>An entry of the legend.</summary>
    public class MapKey
    {
        public Color KeyColor;
        public string KeyName;
        public KeyType keyType;
    }

    /// <summary>A count shown on the map: the property's name and the number of entries.</summary>
    public class Statestics
    {
        public string PropertyName;
    }

    /// <summary>Name and image of a node kind, read from the map settings file.</summary>
    public class MAPNode
    {
        public string Name;
        public string Image_Name;
    }

    /// <summary>A node kind with its settings.</summary>
    public class MAPSettings
    {
        public Node Key;
        public MAPNode node;
    }

    /// <summary>What GMapControl shows.</summary>
    public class GMapParams
    {
        public List<MapEntry> MapEntries = new List<MapEntry>();
        public List<Statestics> StatesticsList = new List<Statestics>();
        public List<MapKey> map_KeyList = new List<MapKey>();
        public SysMapProvider mapProvider;
        public SysAccessMode accessMode;
    }
}

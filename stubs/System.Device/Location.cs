// Stand-in for System.Device.Location of Windows' System.Device assembly, which Mono lacks: only
// the members the project calls. There is no location device here, so the watcher never reports.
namespace System.Device.Location
{
    public class GeoCoordinate
    {
        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public class GeoPosition<T>
    {
        public GeoPosition(T location)
        {
            Location = location;
        }

        public T Location { get; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; }
    }

    public class GeoCoordinateWatcher
    {
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        public void Start()
        {
        }
    }
}

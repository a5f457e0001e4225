using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JewishTimes.Tests
{
    /// <summary>
    /// The library keeps static registries and reads and writes its files in the current folder,
    /// so the tests run one at a time in a temporary folder of their own.
    /// </summary>
    static class Setup
    {
        [ModuleInitializer]
        internal static void InTemporaryFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "JewishTimes.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
        }

        public static Place Town(string name)
        {
            Place.Initialize();
            return Place.places.Find(x => x.Name == name);
        }

        public static Place NewYork()
        {
            return new Place
            {
                Name = "New York",
                ID = 1000,
                Lat = new LatitudeCoords(40, 43, 0, LatitudeCoords.Direction.North),
                Lon = new LongitudeCoords(74, 0, 0, LongitudeCoords.Direction.West),
                TimeZone = -5,
                TimeZoneName = "Eastern Standard Time",
                Country = "USA",
                Israel = false,
                Method = "חזון שמים"
            };
        }

        public static void Near(DateTime expected, DateTime actual, double seconds = 60)
        {
            Assert.True(Math.Abs((expected - actual).TotalSeconds) <= seconds, string.Format("expected {0:yyyy-MM-dd HH:mm:ss}, got {1:yyyy-MM-dd HH:mm:ss}", expected, actual));
        }
    }
}

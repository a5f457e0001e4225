using System;

namespace JewishTimes
{
    /// <summary>
    /// The degree, minute and second fields always hold the magnitude. The sign comes only from
    /// Sign(), which each subclass derives from its direction.
    /// </summary>
    [Serializable]
    public abstract class Coords
    {
        protected internal int mDegrees;
        protected internal int mMinutes;
        protected internal int mSeconds;

        /// <summary>
        /// Gets an integer to represent the sign that will allow a double to understand the direction of the coordinate
        /// </summary>
        protected internal abstract int Sign();

        public int MDegrees
        {
            get { return mDegrees; }
            set { mDegrees = value; }
        }

        public int MMinutes
        {
            get { return mMinutes; }
            set { mMinutes = value; }
        }

        public int MSeconds
        {
            get { return mSeconds; }
            set { mSeconds = value; }
        }

        /// <summary>
        /// Converts the coordinate to a double
        /// </summary>
        public double ToDouble()
        {
            // Example: 31°46'30" gives 31 + 46/60 + 30/3600 = 31.775. With a South or West
            // direction the result is -31.775.
            return Sign() * (mDegrees + (mMinutes / 60d) + (mSeconds / 3600d));
        }
    }

    public class LatitudeCoords : Coords, ICloneable
    {
        public enum Direction : int
        {
            North = 0,
            South = 1
        }

        protected internal Direction mDirection;

        /// <summary>
        /// A parameterless constructor for XML serializer
        /// </summary>
        public LatitudeCoords()
        {
        }

        public int MDirection
        {
            // Exposes the direction as a plain int: North is 0 and South is 1.
            get { return (int)mDirection; }
            set { mDirection = (Direction)value; }
        }

        public LatitudeCoords(int degrees, int minutes, int seconds, Direction direction)
        {
            mDegrees = degrees;
            mMinutes = minutes;
            mSeconds = seconds;
            mDirection = direction;
        }

        public LatitudeCoords(double coord)
        {
            // Rounds to whole seconds first, so the carry into minutes and degrees is exact.
            // Example: 31.775 gives 114390 s, which splits into 31 degrees with 2790 s left, then
            // 46 minutes and 30 seconds. A negative value gives the magnitude with South.
            mSeconds = (int)Math.Round(Math.Abs(coord) * 3600);
            mDegrees = mSeconds / 3600;
            mSeconds = Math.Abs(mSeconds % 3600);
            mMinutes = mSeconds / 60;
            mSeconds %= 60;
            mDirection = coord < 0 ? Direction.South : Direction.North;
        }

        protected internal override int Sign()
        {
            if (mDirection == Direction.North)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Implementation of ICloneable
        /// </summary>
        public object Clone()
        {
            // Builds a new instance, so changing the copy leaves the original unchanged.
            return new LatitudeCoords(mDegrees, MMinutes, MSeconds, mDirection);
        }
    }

    public class LongitudeCoords : Coords, ICloneable
    {
        public enum Direction : int
        {
            East = 0,
            West = 1
        }

        protected internal Direction mDirection;

        /// <summary>
        /// A parameterless constructor for XML serializer
        /// </summary>
        public LongitudeCoords()
        {
        }

        public Direction MDirection
        {
            get { return mDirection; }
            set { mDirection = value; }
        }

        public LongitudeCoords(int degrees, int minutes, int seconds, Direction direction)
        {
            mDegrees = degrees;
            mMinutes = minutes;
            mSeconds = seconds;
            mDirection = direction;
        }

        public LongitudeCoords(double coord)
        {
            mSeconds = (int)Math.Round(Math.Abs(coord) * 3600);
            mDegrees = mSeconds / 3600;
            mSeconds = Math.Abs(mSeconds % 3600);
            mMinutes = mSeconds / 60;
            mSeconds %= 60;
            mDirection = coord < 0 ? Direction.West : Direction.East;
        }

        protected internal override int Sign()
        {
            if (mDirection == Direction.East)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Implementation of ICloneable
        /// </summary>
        public object Clone()
        {
            return new LongitudeCoords(mDegrees, mMinutes, MSeconds, MDirection);
        }
    }
}

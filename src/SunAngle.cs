// Calculate sun azimuth and elevation angles
using System;

namespace JewishTimes
{
    public class SunAngle
    {
        private double latitude;
        private double longitude;
        private double timeZone = 3;

        private double azimuth;
        private double elevation;//Sun elevation angle in radians above the horizon for this time & place

/// <summary>
/// Degrees per radian
/// </summary>
public const double DR = 57.29577951308232;

#region public properties
public double Azimuth
{
    get { return azimuth; }
}

public double Elevation
{
    get { return elevation; }
}

#endregion

/// <summary>
/// Latitude and longitude are taken as degrees; timeZone is the hour offset subtracted from clock
/// time in Calculate.
/// </summary>
public SunAngle(LatitudeCoords lat, LongitudeCoords lon, double timeZone)
{
    latitude = lat.ToDouble();
    longitude = lon.ToDouble();
    this.timeZone = timeZone;
}

/// <summary>
/// Steps minute by minute from baseTime toward the target elevation in degrees and returns the
/// minute with the smallest difference; it stops at the first local minimum, so baseTime should be
/// within reach of the wanted crossing.
/// </summary>
public DateTime GetTimeFromElevation(DateTime baseTime, double elevation)
{
    // calc phi radians
    elevation = Cvt2Radians(elevation);
    // first estimate previous hour
    DateTime tempTime = baseTime.AddHours(-1);
    double minElevation;
    int interval;
    Calculate(tempTime);
    // Difference an hour earlier is compared with an hour later to pick the search direction.
    minElevation = Math.Abs(elevation - Elevation);
    // next hour
    tempTime = baseTime.AddHours(1);
    // estimate
    Calculate(tempTime);
    if (Math.Abs(elevation - Elevation) < minElevation)
    {
        interval = 1;
    }
    else
    { 
        interval = -1;
    }
    // start from the base time
    tempTime = baseTime;
    Calculate(tempTime);
    double nextElevation = Math.Abs(elevation - Elevation);


    // Loop stops once a step makes the difference grow, so tempTime is then one minute past the
    // best one.
    do
    {
        minElevation = nextElevation;
        tempTime = tempTime.AddMinutes(interval);
        Calculate(tempTime);
        nextElevation = Math.Abs(elevation - Elevation);
    } while (minElevation > nextElevation);
    // back up the interval so we are back at the closest minute
    return tempTime.AddMinutes(-interval);
}

/// <summary>
/// Calculate the solar position (AZIMUTH, ELEVATION) from:
/// the latitude and longitude of the observer's position
/// the date and time
/// </summary>
public void Calculate(DateTime time)
{
    double fLatitude = latitude;
    double fLongitude = longitude;
    // observer's location, north & west are positive (south & east negative)
    double fRadiansPerDay = 0.0;
    double fAlpha = 0.0;
    double fDelta = 0.0;
    double fNinety = 0.0;
    double fTc = 0.0;
    double fL0 = 0.0;
    double fM = 0.0;
    double fLambda = 0.0;
    double fTheta = 0.0; // temp values

    double xs = 0.0;
    double ys = 0.0;
    double zs = 0.0; // sun's geocentric cartesians
    double sinDelta = 0.0;

    // Degrees are range-checked before conversion; values outside plus or minus 90 and plus or
    // minus 180 throw.
    if ((latitude < -90) || (latitude > 90))
    {
        throw new Exception("Latitude must be numeric and a decimal value from 0 to 90");
    }
    else
    {
        fLatitude = Cvt2Radians(latitude);
    }
    if ((longitude < -180) || (longitude > 180))
    {
        throw new Exception("Longitude must be numeric and a decimal value from -180 to +180");
    }
    else
    {// observer's location, north & west are positive (south & east negative)
        fLongitude = Cvt2Radians(longitude);
    }
    // Orbital angle per day, so 365.25 days make about one full turn of 2 pi.
    fRadiansPerDay = 0.01721420632103996; // radians to move per day through earth's yearly track
    fAlpha = (360.0 / 24.0) * Math.PI / 180.0; // hour angle of earth's rotation about polar axis
    fDelta = -0.40927970959267024; // Equatorial tilt (in radians)
    sinDelta = Math.Sin(fDelta);
    double cosDelta = Math.Cos(fDelta);
    fNinety = Math.PI / 2.0; // shortcuts
    fTc = 0.0334; //Eccentricity (unitless)
    fL0 = 10.0 * fRadiansPerDay;  //Mean Longitude at the epoch (in radians)
    fM = 12.0 * fRadiansPerDay;   // Mean anomaly (in radians)
    fTheta = fNinety - fLatitude;  // Angle measured from North Pole
    // DayOfYear is zero-based here, so 1 January gives 0.
    double fDayOfYear = time.DayOfYear - 1; // day number in the year

    /* Since the sun's rotation is elliptical, apply correction to get annual syncronization */
    fLambda = fRadiansPerDay * fDayOfYear + fL0;
    double fSunLongitude = fLambda + fTc * Math.Sin(fLambda - fM);

    // difference between mean and true position, in half turns
    double fEquation = (fLambda - Math.Atan(Math.Tan(fSunLongitude) / cosDelta)) / Math.PI;
    // Keeps the equation of time in the range of half a turn either side of zero by removing whole
    // half turns before scaling back to radians.
    double fTimeCorrection = Math.PI * (fEquation - (int)(fEquation + 0.5));

    // sun's declination
    double fDeclination = Math.Asin(sinDelta * Math.Cos(fSunLongitude));

    // modify Alpha according to the time of day
    fAlpha = (time.Hour - this.timeZone + ((double)time.Minute / 60)) * fAlpha // tilt own by the hour
        + fTimeCorrection   // correction by the day of the year
        + fLongitude;       // tilt in longitude

    // sun-earth center cartesian coordinate
    P2C(fAlpha, fDeclination, ref xs, ref ys, ref zs);
    // Axes are passed in a rotated order so the result is expressed in the equatorial frame before
    // rotating to the observer's horizon.
    C2P(ys, zs, xs, ref azimuth, ref elevation);

    // rotate to the observer's horizon
    P2C(azimuth - fTheta, elevation, ref ys, ref zs, ref xs);
    C2P(xs, ys, zs, ref azimuth, ref elevation);
}

/// <summary>
/// COMPUTE THE ANGLE OF A GIVEN X , Y
/// NOTE, THIS IS DIFFERENT FROM THE ATAN2 BUILTIN FUNTION WHICH RETURNS
/// THE ANGLE [-PI , PI]
/// </summary>
public double Ang(double dX, double dY)
{
    // Result lies between -pi/2 and 3pi/2; a zero X with zero Y gives 0.
    double dAng = 0.0;
    int iSignX = Math.Sign(dX);

    switch (iSignX)
    {
        case -1:
            dAng = Math.Atan(dY / dX) + Math.PI;
            break;
        case 0:
            dAng = Math.Sign(dY) * Math.PI / 2.0;
            break;
        case 1:
            dAng = Math.Atan(dY / dX);
            break;
    }

    return dAng;
}

/// <summary>
/// CONVERT FROM CARTESIAN COORDINATES
/// </summary>
public void C2P(double dX, double dY, double dZ,
    ref double dAZ, ref double dEL)
{

    double dTemp;
    dEL = this.Ang(Math.Sqrt(dX * dX + dY * dY), dZ);
    dTemp = this.Ang(dY, dX);

    // Shifts the angle by half a turn so azimuth ends in the range 0 to 2pi.
    if (dTemp < Math.PI)
    {
        dAZ = dTemp + Math.PI;
    }
    else
    {
        dAZ = dTemp - Math.PI;
    }
}

/// <summary>
///  CONVERT TO CARTESIAN COORDINATES
/// </summary>
public void P2C(double dAZ, double dEL,
    ref double dX, ref double dY, ref double dZ)
{

    double R;

    dZ = Math.Sin(dEL);
    // Radius is negated, so the X and Y signs match the half-turn shift in C2P.
    R = - Math.Cos(dEL);
    dX = R * Math.Sin(dAZ);
    dY = R * Math.Cos(dAZ);

}

/// <summary>
/// Converts degrees to radians
/// </summary>
public double Cvt2Radians(double dDeg)
{
    return ((dDeg * Math.PI) / 180.0);
}

private double RadianToDegree(double angle)
{
    return (angle * DR);
}
    }
}

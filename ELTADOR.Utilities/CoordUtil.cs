/*
 * Converts coordinates between text and numbers. NMEA ddmm.mmmm strings become signed decimal
 * degrees. Degree-minute-second, degree-with-hemisphere or bare numeric strings become integers in
 * millionths of a degree. ValidateAndConvertLatLon uses ConvertDMStoDD and ConvertDD(double) for
 * that, and DegreesToRadians and MilesToCoords take latitude in the same millionths unit. All
 * members are static, with no state beyond the public constants.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ELTADOR.Utilities
{
    public class CoordUtil
    {
        // the number of statute miles per degree of latitude, depending on the reference ellipsoid being used
        public static double STATUTE_MILES_PER_DEGREE_LATITUDE = 69.0468;
        public static double KILOMETERS_PER_MILE = 1.609344;
        public static double ONE_MILLION = 1000000;
        /// <summary>
        /// About one million divided by STATUTE_MILES_PER_DEGREE_LATITUDE, that is, the millionths
        /// of a degree of latitude spanned by one statute mile.
        /// </summary>
        public static double MILLIONTHS_DEGREES_PER_STATUTE_MILE = 14482.93735;

        public CoordUtil()
        {

        }

        /// <summary>
        /// convert NMEA coordinates to KML(signed) coordinates
        /// </summary>
        /// <param name="input">NMEA coordinate string</param>
        /// <param name="direction">direction N, S, E or W</param>
        /// <param name="output">converted KML coordinates</param>
        public static bool ConvertNMEAToKML(string input, string direction, ref double output)
        {
            try
            {
                // Minutes are the two digits before the '.' and degrees everything before them, so
                // "4807.038" gives 48 and 07.038, and "01131.000" gives 11 and 31.000. With no '.'
                // the index is negative and Substring throws, which returns false and leaves
                // output untouched.
                int dec = input.IndexOf(".") - 2;
                double degree = double.Parse(input.Substring(0, dec), System.Globalization.CultureInfo.InvariantCulture);
                double minute = double.Parse(input.Substring(dec), System.Globalization.CultureInfo.InvariantCulture);
                output = degree + minute / 60.0;
                //direction N or E as 1 and S or W as -1
                double sign = ("N" == direction) || ("E" == direction) ? 1 : -1;
                // The comparison is exact and case-sensitive, so any direction other than "N" or
                // "E" (lowercase, empty or null included) negates. For example, 48.1173 with "S"
                // gives -48.1173.
                output *= sign;
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// For example, 40, 26 and 46 give 40 + 0.43333 + 0.01278 = 40.44611. The degrees' sign is
        /// not carried to minutes or seconds, so callers pass magnitudes and negate afterwards.
        /// </summary>
        public static bool ConvertDMStoDD(int degrees, int minutes, double seconds, ref double dd)
        {
            try
            {
                dd = degrees + minutes / 60.0 + seconds / 3600.0;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each coordinate is tried against three patterns in order: degrees-minutes-seconds with
        /// hemisphere, decimal degrees with ° and hemisphere, then a bare number. The patterns are
        /// unanchored, and the last matches any string containing a digit, so it must stay last.
        /// ilat is written before the longitude is checked, so it may already be set when false is
        /// returned.
        /// </summary>
        public static bool ValidateAndConvertLatLon(string slat, string slon, ref int ilat, ref int ilon)
        {
            try
            {
                double lat = 0;
                double lon = 0;
                string[] aLat, aLon, aMinSecLat, aMinSecLon;
                string deg_lat, min_lat, sec_lat, latHemisphere;
                string[] aLatDeg, aLatMin;
                string deg_lon, min_lon, sec_lon, lonHemisphere;
                string[] aLonDeg, aLonMin;
                string latvalue, lonvalue, latdirection, londirection;
                string[] aLatWithDirection, aLonWithDirection;

                if (Regex.IsMatch(slat, @"\d+\°\s*\d+\'\s*\d+(\.\d+)?\""\s*(N|S)", RegexOptions.IgnoreCase))
                {
                    // Splitting on °, then ', then " peels the parts apart. 40°26'46.5"N gives 40,
                    // 26, 46.5 and N, so lat is 40.44625 and ilat about 40446250.
                    aLat = slat.Split('°');
                    aMinSecLat = aLat[1].Split('\'');
                    aLatWithDirection = aMinSecLat[1].Split('"');
                    deg_lat = aLat[0].Trim();
                    min_lat = aMinSecLat[0].Trim();
                    sec_lat = aLatWithDirection[0].Trim();
                    latHemisphere = aLatWithDirection[1].Trim();
                    if (!ConvertDMStoDD(int.Parse(deg_lat, System.Globalization.CultureInfo.InvariantCulture), int.Parse(min_lat, System.Globalization.CultureInfo.InvariantCulture), double.Parse(sec_lat, System.Globalization.CultureInfo.InvariantCulture), ref lat))
                        return false;
                    // Only an uppercase "S" negates; any other text after the seconds leaves the
                    // value positive.
                    if (latHemisphere == "S")
                        lat = -lat;
                    ilat = ConvertDD(lat);
                }
                else if (Regex.IsMatch(slat, @"\d+(\.\d+)?\°\s*(N|S)", RegexOptions.IgnoreCase))
                {
                    aLatDeg = slat.Split('°');
                    latvalue = aLatDeg[0].Trim();
                    latdirection = aLatDeg[1].Trim();
                    lat = double.Parse(latvalue, System.Globalization.CultureInfo.InvariantCulture);
                    if (latdirection == "S")
                        lat = 0 - lat;
                    ilat = ConvertDD(lat);
                }
                else if (Regex.IsMatch(slat, @"(\+|\-)?\d+(\.\d+)?", RegexOptions.IgnoreCase))
                {
                    // A '.' means degrees, which ConvertDD scales, so "45.5" gives 45500000.
                    // Without a '.' the number is taken as already in millionths, so "45" stays
                    // 45, not 45000000.
                    if (slat.Contains("."))
                    {
                        lat = double.Parse(slat, System.Globalization.CultureInfo.InvariantCulture);
                        ilat = ConvertDD(lat);
                    }
                    else
                    {
                        lat = double.Parse(slat, System.Globalization.CultureInfo.InvariantCulture);
                        ilat = (int)lat;
                    }
                }
                else
                {
                    return false;
                }

                if (Regex.IsMatch(slon, @"\d+\°\s*\d+\'\s*\d+(\.\d+)?\""\s*(E|W)", RegexOptions.IgnoreCase))
                {
                    aLon = slon.Split('°');
                    aMinSecLon = aLon[1].Split('\'');
                    aLonWithDirection = aMinSecLon[1].Split('"');
                    deg_lon = aLon[0].Trim();
                    min_lon = aMinSecLon[0].Trim();
                    sec_lon = aLonWithDirection[0].Trim();
                    lonHemisphere = aLonWithDirection[1].Trim();
                    if (!ConvertDMStoDD(int.Parse(deg_lon, System.Globalization.CultureInfo.InvariantCulture), int.Parse(min_lon, System.Globalization.CultureInfo.InvariantCulture), double.Parse(sec_lon, System.Globalization.CultureInfo.InvariantCulture), ref lon))
                        return false;
                    if (lonHemisphere == "W")
                        lon = -lon;
                    ilon = ConvertDD(lon);
                }
                else if (Regex.IsMatch(slon, @"\d+(\.\d+)?\°\s*(E|W)", RegexOptions.IgnoreCase))
                {
                    aLonDeg = slon.Split('°');
                    lonvalue = aLonDeg[0].Trim();
                    londirection = aLonDeg[1].Trim();
                    lon = double.Parse(lonvalue, System.Globalization.CultureInfo.InvariantCulture);
                    if (londirection == "W")
                        lon = 0 - lon;
                    ilon = ConvertDD(lon);
                }
                else if (Regex.IsMatch(slon, @"(\+|\-)?\d+(\.\d+)?", RegexOptions.IgnoreCase))
                {
                    if (slon.Contains("."))
                    {
                        lon = double.Parse(slon, System.Globalization.CultureInfo.InvariantCulture);
                        ilon = ConvertDD(lon);
                    }
                    else
                    {
                        lon = double.Parse(slon, System.Globalization.CultureInfo.InvariantCulture);
                        ilon = (int)lon;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Input is in millionths of a degree, so the divisor is 180 million; 90000000 gives π/2.
        /// </summary>
        public static double DegreesToRadians(double degrees)
        {
            return (degrees * Math.PI) / (180 * ONE_MILLION);
        }


        /// <summary>
        /// latitude is in millionths of a degree. Dividing by its cosine enlarges the result as
        /// latitude moves away from the equator.
        /// </summary>
        public static double MilesToCoords(double miles, int latitude)
        {
            // For example, 1 mile at latitude 60000000 gives 0.5 + 14482.94 = 14483.44, and
            // dividing by cos 60° = 0.5 gives about 28966.9.
            double baseCoordEquivalent = .5 + MILLIONTHS_DEGREES_PER_STATUTE_MILE * miles;
            double cosLatitude = 0;

            //find the cosine of the latitude; DegreesToRadians takes millionths
            //round up if .5
            cosLatitude = Math.Abs(Math.Cos(DegreesToRadians(latitude)));
            // Only an exact value of 90 skips the division. Any other latitude divides by cosLatitude,
            // which gives Infinity if cosLatitude is zero.
            if (90 != latitude)
            {
                //the coord equivalent
                return baseCoordEquivalent / cosLatitude;
            }
            else
            {
                return baseCoordEquivalent;
            }
        }
        /// <summary>
        /// Turns millionths back into degrees: 45500000 gives 45.5.
        /// </summary>
        public static double ConvertDD(int dd)
        {
            //convert decimal degree to double
            return dd / ONE_MILLION;
        }
        /// <summary>
        /// The cast truncates toward zero, so -12.3456789 gives -12345678.
        /// </summary>
        public static int ConvertDD(double dd)
        {
            //convert decimal degree to int
            return (int)(dd * ONE_MILLION);
        }
    }
    /// <summary>
    /// No member has an explicit value, so each member's number is its position, from ARS = 0 to
    /// USD = 21; inserting a member shifts every later one.
    /// </summary>
    public enum CurrencyCode
    {
        ARS,
        AUD,
        BRL,
        CAD,
        CHF,
        CZK,
        DKK,
        EUR,
        GBP,
        HKD,
        INR,
        ISK,
        JPY,
        KRW,
        MXN,
        NOK,
        NZD,
        RUB,
        SAR,
        SEK,
        SGD,
        USD
    }
}

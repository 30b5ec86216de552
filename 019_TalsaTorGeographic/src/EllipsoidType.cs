namespace TalsaTor.Geographic
{
    /// <summary>
    /// The reference ellipsoids, numbered as the entries of <see cref="Ellipsoid.Ellipsoids"/>.
    /// </summary>
    public enum EllipsoidType
    {
        Airy, AustralianNational, Bessel1841, Bessel1841Namibia, Clarke1866, Clarke1880RGS, Everest,
        Fischer1960Mercury, Fischer1968, GRS1967, GRS1980, Helmert1906, Hough, International, Krassovsky,
        ModifiedAiry, ModifiedEverest, ModifiedFischer1960, SouthAmerican1969, WGS60, WGS66, WGS72, WGS84
    }

    /// <summary>
    /// The datums, by their ellipsoid; numbered as <see cref="EllipsoidType"/>.
    /// </summary>
    public enum DatumType
    {
        Airy, AustralianNational, Bessel1841, Bessel1841Namibia, Clarke1866, Clarke1880RGS, Everest,
        Fischer1960Mercury, Fischer1968, GRS1967, GRS1980, Helmert1906, Hough, International, Krassovsky,
        ModifiedAiry, ModifiedEverest, ModifiedFischer1960, SouthAmerican1969, WGS60, WGS66, WGS72, WGS84
    }
}

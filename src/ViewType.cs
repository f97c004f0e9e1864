namespace Ralmetra
{
    /// <summary>
    /// How scans are drawn. Delta to BarDT follow the items of the home-screen list in Setup, so
    /// their numbers are also the stored setting.
    /// </summary>
    public enum ViewType
    {
        Delta = 0,
        Left = 1,
        Right = 2,
        DT = 3,
        BarDelta = 4,
        BarDT = 5,
        X = 6,
        Cervical = 7
    }
}

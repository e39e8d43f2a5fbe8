using System.Globalization;
using System.IO;

/// <summary>
/// World save files: a folder for each world under the working directory, in plain text.
/// </summary>
public static class FM {
    /// <summary>
    /// Name of the world being played; its folder holds that world's saves.
    /// </summary>
    public static string currentworldname;

    public static void LoadTime(DayAndNight dn, string world)
    {
        string file = WorldFile(world, "time.txt");
        // A world with no saved time keeps the Inspector values.
        if (File.Exists(file))
        {
            string[] lines = File.ReadAllLines(file);
            dn.Stunden = int.Parse(lines[0], CultureInfo.InvariantCulture);
            dn.Minuten = float.Parse(lines[1], CultureInfo.InvariantCulture);
        }
    }
    public static void SaveTime(DayAndNight dn, string world)
    {
        File.WriteAllLines(WorldFile(world, "time.txt"), new[] {
            dn.Stunden.ToString(CultureInfo.InvariantCulture), dn.Minuten.ToString(CultureInfo.InvariantCulture) });
    }
    public static bool Exist_Orientation(OrientationBlock block, string world)
    {
        return File.Exists(OrientationFile(block, world));
    }
    public static void Load_Orientation(OrientationBlock block, string world)
    {
        block.MyOrientation = int.Parse(File.ReadAllText(OrientationFile(block, world)), CultureInfo.InvariantCulture);
    }
    public static void Save_Orientation(OrientationBlock block, string world)
    {
        File.WriteAllText(OrientationFile(block, world), block.MyOrientation.ToString(CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// One file for each cell, named by the cell's myPos.
    /// </summary>
    static string OrientationFile(OrientationBlock block, string world)
    {
        return WorldFile(world, string.Format(CultureInfo.InvariantCulture, "orientation_{0}_{1}_{2}.txt", block.myPos.x, block.myPos.y, block.myPos.z));
    }
    static string WorldFile(string world, string file)
    {
        string folder = Path.Combine("Worlds", world);
        Directory.CreateDirectory(folder);
        return Path.Combine(folder, file);
    }
}

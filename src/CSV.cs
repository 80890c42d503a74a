using UnityEngine;
using UnityEngine.UI;

public class CSV : MonoBehaviour {
    /// <summary>
    /// Loads the CSV into two-dimensional array.
    /// </summary>
    /// <returns>2D Array of CSV.</returns>
    /// <param name="filename">Filename of CSV file</param>
    public static string[,] LoadCsv(string filename, int fillerlines)
    {
        // Both \n and \r count as line breaks and blank lines are dropped, so CRLF and LF files
        // split the same way.
        string csv = (Resources.Load(filename) as TextAsset).text;
        csv = csv.Replace('\n', '\r');
        string[] lines = csv.Split(new[] { '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
        int rows = lines.Length;
        // The column count comes from the first line. A shorter row throws and extra cells are
        // ignored.
        int cols = lines[0].Split(new[] { ',' }).Length;
        string[,] grid = new string[rows, cols];
        for (int i = 0; i < rows; i++)
        {
            string[] r = lines[i].Split(new[] { ',' });
            for (int j = 0; j < cols; j++)
            {
                grid[i, j] = r[j];
            }
        }
        return grid;
    }
}

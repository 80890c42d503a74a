/*
 * Seeds the shared game state with the built-in game engines and consoles read from CSV resources.
 * Init does its work only while initiated is false. Each list is filled only when it is empty, so
 * a list that already has entries is left alone. OnEnable also stores the instance in the static
 * me.
 */
using UnityEngine;

public class ConsoleCSVHandler : MonoBehaviour
{
    public static ConsoleCSVHandler me;
    private ES2Writer writer;
    private ES2Reader reader;
    public string consoleDetails = string.Empty;
    private _main globs;
    public bool initiated = false;

    private void OnEnable()
    {
        me = this;
        if (!initiated)
        {
            Init();
        }
    }

    public void Init()
    {
        if (!initiated)
        {
            globs = _main.vars();
            if (globs.completedGameEngines.Count == 0)
            {
                string[,] loadedEngines = CSV.LoadCsv("gameenginelist", 0);
                // Each engine row holds name, start date, end date, complexity, cost and three
                // tech levels. TechLevel is then copied from complexity.
                for (int i = 0; i < loadedEngines.GetLength(0); i++)
                {
                    Project engine = new Project();
                    engine.name = loadedEngines[i, 0];
                    engine.startDate = int.Parse(loadedEngines[i, 1]);
                    engine.endDate = int.Parse(loadedEngines[i, 2]);
                    engine.complexity = int.Parse(loadedEngines[i, 3]);
                    engine.cost = int.Parse(loadedEngines[i, 4]);
                    engine.techlevels[0] = int.Parse(loadedEngines[i, 5]);
                    engine.techlevels[1] = int.Parse(loadedEngines[i, 6]);
                    engine.techlevels[2] = int.Parse(loadedEngines[i, 7]);
                    engine.TechLevel = (int)engine.complexity;
                    globs.completedGameEngines.Add(engine);
                }
            }
            if (globs.completedHardware.Count == 0)
            {
                string[,] consoleNames = CSV.LoadCsv("listofconsolenamesfinalandpicnames", 0);
                string[,] consoleDates = CSV.LoadCsv("consolestartenddates", 0);
                string[,] consoleData = CSV.LoadCsv("consolesalenumbers", 0);
                string[,] consoleFees = CSV.LoadCsv("consolefeeandpricesensitivity", 0);
                string[,] esrbTech = CSV.LoadCsv("esrbtech", 0);
                // Exactly 42 consoles are read, and row i of all five CSVs must describe the same
                // console, so every file needs at least 42 rows in matching order.
                for (int i = 0; i < 42; i++)
                {
                    Project console = new Project();
                    console.picname = consoleNames[i, 1];
                    // InvariantCulture makes decimals such as 0.5 parse the same way under locales
                    // that use a decimal comma.
                    console.priceSensitivity[0] = float.Parse(consoleFees[i, 1], System.Globalization.CultureInfo.InvariantCulture);
                    console.priceSensitivity[1] = float.Parse(consoleFees[i, 2], System.Globalization.CultureInfo.InvariantCulture);
                    console.priceSensitivity[2] = float.Parse(consoleFees[i, 3], System.Globalization.CultureInfo.InvariantCulture);
                    console.name = consoleNames[i, 0];
                    console.fee = int.Parse(consoleFees[i, 0]);
                    console.startDate = int.Parse(consoleDates[i, 0]);
                    console.endDate = int.Parse(consoleDates[i, 1]);
                    console.esrbRating = int.Parse(esrbTech[i, 0]);
                    console.TechLevel = int.Parse(esrbTech[i, 1]);
                    console.complexity = console.TechLevel;
                    console.platformtype = int.Parse(consoleNames[i, 2]);
                    // Sales data is the 50 integers in columns 0 to 49 of the sale-numbers row. A
                    // narrower CSV throws here.
                    int[] t = new int[50];
                    for (int j = 0; j < 50; j++)
                    {
                        t[j] = int.Parse(consoleData[i, j]);
                    }
                    console.salesdata = t;
                    globs.completedHardware.Add(console);
                }
            }
        }
        // initiated is set even when both lists were already filled, so later OnEnable calls skip
        // Init.
        initiated = true;
    }
}

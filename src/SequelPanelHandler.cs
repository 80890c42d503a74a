using System.Collections.Generic;
using UnityEngine;
using TMPro;
using I2.Loc;

/// <summary>
/// Handles the generation of projects, useful for similar projects
/// </summary>
public class SequelPanelHandler : MonoBehaviour
{
    public GameObject template;
    public _main globs;
    public TextMeshProUGUI headerText;
    public List<GameObject> spawned = new List<GameObject>();

    public void OnEnable()
    {
        globs = _main.vars();
        headerText.text = LocalizationManager.GetTermTranslation("Select Prequel");
        // An entry is added for each game completed since the last enable.
        while (spawned.Count < globs.completedVideoGames.Count)
        {
            GameObject holder = GameObject.Instantiate(template);
            holder.transform.parent = gameObject.transform;
            holder.transform.localScale = new Vector3(1, 1, 1);
            spawned.Add(holder);
        }
        for (int i = 0; i < spawned.Count; i++)
        {
            // Reverses order so the first entry shows the most recently completed game; spawned
            // must never outnumber completed games.
            spawned[i].GetComponent<PickSequelTemplateHandler>().proj = globs.completedVideoGames[globs.completedVideoGames.Count - i - 1];
            spawned[i].GetComponent<PickSequelTemplateHandler>().reset();
        }
    }
}

// Small replacement for the Reporter in-game log viewer (not the asset): it keeps the lines that
// Debug.Log writes, and OnGUIDraw shows them as text, since there is no renderer.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public readonly List<string> lines = new List<string>();
    public string shown = "";

    void Awake()
    {
        Application.logMessageReceived += (condition, stackTrace, type) => lines.Add(condition);
    }

    public void OnGUIDraw()
    {
        shown = string.Join("\n", lines);
    }
}

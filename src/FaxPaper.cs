/*
 * Turns literal backslash-n pairs in the given text into real line breaks and shows the result on
 * the header mesh.
 */
using System;
using UnityEngine;

public class FaxPaper : MonoBehaviour
{
    public TextMesh header;

    public void LoadObjectivePaper(string headerText)
    {
        headerText = headerText.Replace("\\n", "\n");
        header.text = headerText;
    }
}

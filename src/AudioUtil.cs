using System;
using System.Text;
using UnityEngine;

public static class AudioUtil
{
    // Use to determine a sin-like value from a string
    public static float StringToFraction(string str)
    {
        byte[] asciiBytes = ASCIIEncoding.ASCII.GetBytes(str);

        // Add all byte values together
        int sum = 0;
        for (int i = 0; i < asciiBytes.Length; i++)
            sum += Convert.ToInt32(asciiBytes[i]);

        // Get sin of sum
        return (float)Math.Sin(sum);
    }

    public static bool IsQuestion(string str)
    {
        // Detect "?" anywhere in the string
        return str.Contains("?");
    }

    public static bool IsExclamation(string str)
    {
        // Detect "!" anywhere in the string
        return str.Contains("!");
    }

    public static bool IsSilent(string str)
    {
        // Detect a line that is only "..."
        return str == "...";
    }
}

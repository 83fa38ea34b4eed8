/*
 * Serializable holders for a titled list of entries, each pairing a test count with a GameInfo.
 */
using TriPeaks.Card;

[System.Serializable]
public class JsonGameInfo
{
    public InputDataEntry[] data;
    public string excelInfo;
    public string title;
}

[System.Serializable]
public class InputDataEntry
{
    public int testCount;
    public GameInfo gameInfo;
}

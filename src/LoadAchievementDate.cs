/*
 * Loads the comma-separated resource "txt/AchievementDate" into a table of rows and cells. Lookups
 * can then use a row and column number, or an ID plus a header name taken from row 0.
 */
using UnityEngine;

public class LoadAchievementDate : MonoBehaviour {
    string[][] table;

    void Start () {
        TextAsset textAsset = Resources.Load("txt/AchievementDate", typeof(TextAsset)) as TextAsset;

        //获得每一行的数据
        string[] strLineArray = textAsset.text.Split('\r');

        //生成数据数组
        table = new string[strLineArray.Length][];


        for (int i = 0; i < strLineArray.Length; i++)
        {
            table[i] = strLineArray[i].Split(',');
        }

    }

    /// <summary>
    /// 得到指定行和列的文本模块，从0开始
    /// </summary>
    /// <param name="nRow">行</param>
    /// <param name="nCol">列</param>
    /// <returns></returns>
    public string GetDataByRowAndCol(int nRow, int nCol)
    {
        // A row or column beyond the table returns an empty string instead of throwing.
        if (table.Length <= 0 || nRow >= table.Length)
        {
            return string.Empty;
        }
        if (nCol >= table[nRow].Length)
        {
            return string.Empty;
        }

        return table[nRow][nCol];
    }
    /// <summary>
    /// 寄存id和列名
    /// </summary>
    /// <param name="nId"></param>
    /// <param name="strName">列名</param>
    /// <returns></returns>
    public string GetDataByIdAndName(int nId,string strName)
    {
        if(table.Length <= 0)
        {
            return string.Empty;
        }
        int nRow = table.Length;
        int nCol = table[0].Length;
        for (int i = 1; i < nRow; i++)
        {
            //寄存存储的id=nId的那一行
            string idCell = string.Format("\n{0}", nId);
            if (table[i][0] == idCell)
            {
                for (int j = 0; j < nCol; j++)
                {

                    if (table[0][j] == strName)
                    {
                        return table[i][j];
                    }
                }
            }
        }
        return string.Empty;
    }
    public string GetName(int nRow)
    {
        // Rebuilds the row's text by rejoining its cells with commas.
        return string.Join(",", table[nRow]);
    }
    public int GetSize()
    {
        // The count includes the header row.
        return table.Length;
    }
}

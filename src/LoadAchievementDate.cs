using UnityEngine;

public class LoadAchievementDate : MonoBehaviour {
    string[][] Array;

    void Start () {
        TextAsset textAsset = Resources.Load("txt/AchievementDate", typeof(TextAsset)) as TextAsset;
        string strFileText = textAsset.text;

        //获得每一行的数据
        string[] strLineArray = strFileText.Split('\r');

        //生成数据数组
        Array = new string[strLineArray.Length][];


        for (int i = 0; i < strLineArray.Length; i++)
        {
            Array[i] = strLineArray[i].Split(',');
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
        if (Array.Length <= 0 || nRow >= Array.Length)
        {
            return string.Empty;
        }
        if (nCol >= Array[nRow].Length)
        {
            return string.Empty;
        }

        return Array[nRow][nCol];
    }
    /// <summary>
    /// 寄存id和列名
    /// </summary>
    /// <param name="nId"></param>
    /// <param name="strName">列名</param>
    /// <returns></returns>
    public string GetDataByIdAndName(int nId,string strName)
    {
        if(Array.Length <= 0)
        {
            return string.Empty;
        }
        int nRow = Array.Length;
        int nCol = Array[0].Length;
        for (int i = 1; i < nRow; i++)
        {
            //寄存存储的id=nId的那一行
            string IdList = string.Format("\n{0}", nId);
            if (Array[i][0] == IdList)
            {
                for (int j = 0; j < nCol; j++)
                {

                    if (Array[0][j] == strName)
                    {
                        return Array[i][j];
                    }
                }
            }
        }
        return string.Empty;
    }
    public string GetName(int num)
    {
        return string.Join(",", Array[num]);
    }
    public int GetSize()
    {
        return Array.Length;
    }
}

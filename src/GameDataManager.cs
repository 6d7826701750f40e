/*
 * Reads and writes the save (GameData) as plain XML in one file under Application.persistentDataPath.
 * Load makes a new GameData when there is no save yet.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class GameDataManager : MonoBehaviour
{
    public GameData gameData;
    private static XmlSerializer serializer = new XmlSerializer(typeof(GameData));

    private string GetPath()
    {
        return Path.Combine(Application.persistentDataPath, "GameData.xml");
    }

    public void Load()                          // 读取存档
    {
        string path = GetPath();
        if (File.Exists(path))
        {
            using (FileStream stream = File.OpenRead(path))
            {
                gameData = serializer.Deserialize(stream) as GameData;
            }
        }
        else
        {
            gameData = new GameData();
        }
    }

    public void Save()                          // 保存存档
    {
        using (FileStream stream = File.Create(GetPath()))
        {
            serializer.Serialize(stream, gameData);
        }
    }
}

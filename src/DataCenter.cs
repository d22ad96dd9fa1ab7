/*
 * The constructor fills the fields from save.json, or writes the defaults out at once when no save
 * exists. Only the fields marked JsonProperty are written. Changes made through a getter are saved
 * only when the part is set back.
 */
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's save: loaded on first use (a new player's defaults when there is none), written
/// whenever one of its parts is set.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class DataCenter : SingletonNoMono<DataCenter>
{
    [JsonProperty] private PlayerData playerData = new PlayerData();
    [JsonProperty] private RoleDataHandle roleDataHandle = new RoleDataHandle();
    [JsonProperty] private PetDataHandle petDataHandle = new PetDataHandle();

    public DataCenter()
    {
        if (File.Exists(SavePath))
        {
            // Replace builds fresh objects from the file; with Json.NET's default reuse, the saved
            // GoodsIDList would be appended to the default {65, 66, 67}.
            JsonConvert.PopulateObject(File.ReadAllText(SavePath), this,
                new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
        }
        else
        {
            Save();
        }
    }

    public static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    public PlayerData PlayerData
    {
        get { return playerData; }
        // Saving happens only here, so callers read, change, then assign back, as
        // GiftManager.RemoveRoleGift does.
        set { playerData = value; Save(); }
    }

    public RoleDataHandle RoleDataHandle
    {
        get { return roleDataHandle; }
        set { roleDataHandle = value; Save(); }
    }

    public PetDataHandle PetDataHandle
    {
        get { return petDataHandle; }
        set { petDataHandle = value; Save(); }
    }

    private void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(this, Formatting.Indented));
    }
}

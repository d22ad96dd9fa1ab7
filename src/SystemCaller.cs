using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The channel switches that the phone's platform answers; here they come from the settings file
/// Resources/SystemCaller.json. Analytics events go to the log.
/// </summary>
public class SystemCaller : SingletonNoMono<SystemCaller>
{
    public int AboutInfoSimple;
    public string GameName;
    public string Developers;
    public string PhoneNum;
    public string Version;
    public string StateMent;
    public int PackageTypeValue;
    public float PackageDelay;
    public int GameInSideAct;
    public int DropB;
    public int TouShu;

    public SystemCaller()
    {
        JsonConvert.PopulateObject(Resources.Load<TextAsset>("SystemCaller").text, this);
    }

    public int AboutInfoSimple_Function() { return AboutInfoSimple; }

    public string GameName_Function() { return GameName; }

    public string Developers_Function() { return Developers; }

    public string PhoneNum_Function() { return PhoneNum; }

    public string Version_Function() { return Version; }

    public string StateMent_Function() { return StateMent; }

    public int PackageType() { return PackageTypeValue; }

    public float PackageDelayTime() { return PackageDelay; }

    public int GameInSideAct_Function() { return GameInSideAct; }

    public int DropB_Function() { return DropB; }

    public int TouShu_Ctl() { return TouShu; }

    public void OnEvent(string name, string label, string value)
    {
        Debug.Log(string.Format("analytics: {0} {1} {2}", name, label, value));
    }

    public void PackageBuy_Click()
    {
        Debug.Log("analytics: package bought");
    }
}

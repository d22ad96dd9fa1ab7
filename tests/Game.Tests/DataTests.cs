/*
 * Checks the save file and the prop bookkeeping. A first boot writes a save with five roles, 1101
 * current and unlocked, and goods 65, 66 and 67; values assigned back to DataCenter come back
 * after a second boot pointed at the same folder. AllAdd sends an ID to a role unlock, a pet
 * unlock or a prop amount, MinusProp takes all or nothing, and RandomLogic draws distinct values
 * from an inclusive range.
 */
using System.IO;
using System.Linq;
using Xunit;

public class DataTests
{
    [Fact]
    public void Save_NewPlayerIsWritten_AndASetHandleIsThereAfterAReload()
    {
        Play.Boot();
        // Kept before the second boot because Boot without a folder makes a new temporary one,
        // which would start a fresh save.
        string dir = UnityEngine.Application.persistentDataPath;
        RoleDataHandle roles = DataCenter.Instance.RoleDataHandle;
        Assert.True(File.Exists(DataCenter.SavePath));
        Assert.Equal(1101, roles.curRoleID);
        Assert.Equal(new[] { 1101, 2101, 3101, 4101, 5101 }, roles.RoleStateDic.Keys.OrderBy(k => k));
        Assert.True(roles.CheckRoleUnlock(1101));
        Assert.False(roles.CheckRoleUnlock(3101));
        Assert.Equal(new[] { 65, 66, 67 }, Play.Player.GoodsIDList);

        PlayerData player = Play.Player;
        player.AllAdd(10042, 300);
        player.GoodsIDList.Remove(66);
        DataCenter.Instance.PlayerData = player;
        roles.curRoleID = 2101;
        DataCenter.Instance.RoleDataHandle = roles;

        // Reading the first boot's save back: 300 of 10042, good 66 gone and role 2101 are
        // expected from the assignments made just above.
        Play.Boot("MainMenu", dir);
        Assert.Equal(300, Play.Prop(10042));
        Assert.Equal(new[] { 65, 67 }, Play.Player.GoodsIDList);
        Assert.Equal(2101, DataCenter.Instance.RoleDataHandle.curRoleID);
        Assert.Equal(6, Play.Player.GuideGroup.Length);
    }

    [Fact]
    public void AllAdd_UnlocksARoleWhateverTheAmount_UnlocksAPet_AndAddsToAProp()
    {
        Play.Boot();
        Play.Player.AllAdd(3101, 0);
        Play.Player.AllAdd(50001, 1);
        Play.Player.AllAdd(10041, 500);
        Play.Player.AllAdd(10041, 250);
        Assert.True(DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(3101));
        Assert.True(DataCenter.Instance.PetDataHandle.CheckPetUnlock(50001));
        Assert.Equal(750, Play.Prop(10041));
        // The amounts given with role and pet IDs don't become props; Prop reports 0 for an ID
        // that has no entry.
        Assert.Equal(0, Play.Prop(3101));
        Assert.Equal(0, Play.Prop(50001));
    }

    [Fact]
    public void MinusProp_TakesWhatThereIs_AndNothingWhenShort()
    {
        Play.Boot();
        Play.Player.AllAdd(10042, 100);
        Assert.False(Play.Player.MinusProp(10042, 101));
        Assert.Equal(100, Play.Prop(10042));
        Assert.True(Play.Player.MinusProp(10042, 100));
        Assert.Equal(0, Play.Prop(10042));
    }

    [Fact]
    public void RandomArray_GivesDistinctValuesInRange_AndRandomArrayEffectRefusesWhatMustBeRegenerated()
    {
        RandomLogic random = new RandomLogic();
        // The range 52101 to 52108 holds exactly 8 values, so 8 distinct draws must use each of
        // them once.
        int[] all = random.RandomArray(52101, 52108, 8);
        Assert.Equal(Enumerable.Range(52101, 8), all.OrderBy(v => v));
        int[] some = random.RandomArray(52101, 52122, 8);
        Assert.Equal(8, some.Distinct().Count());
        Assert.All(some, v => Assert.InRange(v, 52101, 52122));

        Assert.True(random.RandomArrayEffect(some));
        Assert.False(random.RandomArrayEffect(null));
        Assert.False(random.RandomArrayEffect(new int[0]));
        // A repeated value is refused, like a null or empty array.
        Assert.False(random.RandomArrayEffect(new[] { 52101, 52101 }));
    }
}

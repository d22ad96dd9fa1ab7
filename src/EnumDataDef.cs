/*
 * Enums for the audio kind, extra game info and the gift on offer. GiftManager keys its shop rows
 * by GiftState.
 */
namespace EnumDataDef
{
    public enum AudioType
    {
        Sound,
        BgMusic
    }

    public enum GameOtherInfo
    {
        PropInfo,
        RoleAppear
    }

    public enum GiftState
    {
        /// <summary>
        /// GiftManager sets None when a gift ends; it has no shop row, so opening it shows nothing.
        /// </summary>
        None,
        PassWinBronzeGift,
        PassWinSilverGift,
        PassWinGoldGift,
        PassWinUnFreeGift,
        FirstPassPropGift,
        SecondPassPropGift,
        ThirdPassPropGift,
        FourthPassPropGift,
        ThirdPassSecondPropGift,
        EnterSecondPassGift,
        CharacterUIFirstOpenGfit,
        PetUIFirstOpenGift,
        CharaterFeiFei,
        CharaterChaorenqiang,
        CharacterXiaodaidai
    }
}

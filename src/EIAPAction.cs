/// <summary>
/// The purchase actions a pack can order, valued 6 to 14.
/// </summary>
public enum EIAPAction
{
    SuperDiamond = 6,
    BigDiamond = 7,
    GGPackage = 8,
    MonkeyPackage = 9,
    PetPackage = 10,
    SuperManPackage = 11,
    FeiFeiPackage = 12,
    StupidPackage = 13,
    TeacherPackage = 14
}

/// <summary>
/// Skill IDs. The tens band is the family (11-20 虎躯, 21-30 玄武, 31-40 猫舞, 41-50 灵蛇) and the
/// units digit is the effect slot: 1 攻, 2 守, 3 破, 4 闪, 5 进, 6 杀.
/// </summary>
public class SkillsEnum
{
    public enum SkillName
    {
        //虎躯
        HUZHEN = 11,
        HUBI = 12,
        MANGONG = 13,
        HUXIAO = 16,
        //玄武
        TIEBI = 22,
        BAIWEI = 24,
        TIESHANKAO = 25,
        JINZHONGZHAO = 26,
        //猫舞
        LIANJI = 31,
        RUANLE = 33,
        MAOFAN = 34,
        YAOSHAZHEN = 36,
        //灵蛇
        SHEDU = 41,
        LONGLIN = 42,
        QICUN = 43,
        DONGCHA = 46,
        XIELONGZHAN = 47
    }
}

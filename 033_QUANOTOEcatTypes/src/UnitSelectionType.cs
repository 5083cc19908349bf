/*
 * Unit families a selection can target; NotSet is zero and the others count upward from one.
 */
namespace QUANOTO.Ecat.Types
{
    public enum UnitSelectionType { NotSet = 0, RNRQ_R410A, RNRQ, RZ, H3V3, CF, SA, SB, SplitComfort, SplitDOAS, SplitMUA, SplitServer, CurbsAcc, RALRITO_Thermal, RALRITO_Modular, RALRITO_CleanRoom, RN, RNA, DOAS, SERV, Comf, Acc, BAH, BCF, BFA };
}

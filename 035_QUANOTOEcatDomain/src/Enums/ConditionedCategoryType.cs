/*
 * Two skip flags valued 1 and 3; 0 and 2 name no member.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum ConditionedCategoryType
{
	SkipPerformance = 1,
	SkipFanSelection = 3
}

/*
 * Each member is a distinct power of two under Flags, so states can be OR-combined; NotSet is bit
 * one, not zero.
 */
using System;

namespace QUANOTO.Calculations.Domain.Enums
{
    [Flags]
    public enum InterLaceEffect : uint
    {
        NotSet = 1, //2^0
        IAmOn_HeIsOff = 2, //2^1
        BothSystemsOn = 4, //2^2
        IAmOff_HeIsOn = 8, //2^3
        BothSystemsOff = 16, //2^4
        OneSystem = 32
    }
}

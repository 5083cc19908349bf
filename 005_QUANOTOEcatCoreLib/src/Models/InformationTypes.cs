/*
 * Kinds of information records, such as customer, shipping, engineer and job.
 */
using System.Linq.Expressions;

namespace QUANOTO.Ecat.CoreLib.Models;

public enum InformationTypes
{
    Customer,
    Shipping,
    Engineer,
    Property,
    General,
    Sub,
    Prime,
    Job,
    Surety
}

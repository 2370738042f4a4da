/*
 * Declares an empty abstract base that entity types can derive from.
 */
namespace LANBERO.Domain.Common;

public abstract class DomainEntity
{
}

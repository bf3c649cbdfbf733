/*
 * Names the referential actions a foreign key takes on delete or update.
 */
namespace GarleVia
{
    public enum DBFKActions
    {
        NO_ACTION,
        CASCADE,
        SET_NULL,
        SET_DEFAULT
    }
}

/*
 * Declares an empty internal class with no members.
 */
namespace Ganitha_Podda_2D.Models
{
    class SaveGame
    {
    }
}

/*
 * Declares an empty grid view settings class with no members.
 */
namespace Encore.DataContainers.Settings
{
    public class GridView
    {
    }
}

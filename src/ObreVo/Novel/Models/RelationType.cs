/*
 * Relation levels ranked 1 (`Worst`) to 5 (`Best`), so values compare by rank; 0 is `None`.
 */
namespace ObreVo.Novel.Models
{
    public enum RelationType
    {
        None = 0,
        Worst = 1,
        Bad = 2,
        Middle = 3,
        Good = 4,
        Best = 5
    }
}

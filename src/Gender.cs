/*
 * Four gender values; NA is first, so it is the default.
 */
namespace RoadrunnerIFApp
{
    public enum Gender
    {
        NA,
        MALE,
        FEMALE,
        MIXED
    }
}

/*
 * Sensor kinds with explicit values from 0 to 10, so reordering the names keeps each number
 * unchanged.
 */
namespace SharpLib
{
    public enum DbSensorItemTyp
    {
        Undefine = 0,
        GuardArea_1 = 1,
        GuardArea_2 = 2,
        Fire = 3,
        AlarmButton = 4,
        Tech = 5,
        FireHeat = 6,
        FireButton = 7,
        Entrance = 8,
        Curtain = 9,
        Glass = 10,
    }
}

/*
 * Defines the two user types, Student as 0 and Teacher as 1.
 */
namespace FenleDor.Data
{
    public enum UserType
    {
        Student = 0,
        Teacher = 1
    }
}

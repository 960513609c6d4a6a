/*
 * Defines the two roles a user can have, Student as 0 and Teacher as 1.
 */
namespace FenleDor.Data
{
    public enum UserRole
    {
        Student = 0,
        Teacher = 1
    }
}

/*
 * Declares an empty public class in the data namespace, holding no members.
 */
namespace ProjectManagementData
{
    public class Deliverable
    {
    }
}

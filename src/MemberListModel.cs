/*
 * Bundles a Member with its Office and Person plus flat name, email and phone strings for member
 * lists.
 */
namespace ralmeVio.Data.Entities
{
    public class MemberListModel
    {
        public Member Member {get;set;} 
        public Office Office {get;set;} 
        public Person Person {get;set;} 
        public string FullName {get;set;} 
        public string Email {get;set;} 
        public string Phone {get;set;} 
    }
}

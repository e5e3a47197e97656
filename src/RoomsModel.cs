/*
 * Pairs a room name with a count; ListDetailsModel keeps a list of these.
 */
namespace ralmeVio.Data.Entities
{
    public class RoomsModel
    {
        public string Name {get;set;} 
        public int HowMany { get; set; }
    }
}

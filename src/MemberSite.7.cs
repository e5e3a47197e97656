namespace ralmeVio.Data.Entities
{
    public partial class MemberSite
    {
    }
}

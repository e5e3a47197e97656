using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    /// <summary>The Factory of calviNoDataContext; its statics are those of Factory&lt;calviNoDataContext&gt;.</summary>
    public class Factory : Factory<calviNoDataContext>
    {
    }
}

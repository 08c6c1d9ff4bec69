// Stand-in for the maker's library Aldario.Common (no registry serves it): only the members
// that this program calls, written from its callers.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Aldario.Common.NotifyPropertyChanged
{
    public interface INPCBase : INotifyPropertyChanged
    {
    }

    public abstract class NPCBase : INPCBase
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

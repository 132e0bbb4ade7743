/*
 * Contracts for the two registries: the first lets each Find choose its result type, while the
 * generic one fixes it to TIface.
 */
namespace VellaTia.Common
{
    public interface IFactory
    {
        void Register<TSpec>(string typeId) where TSpec : class, new();
        TIface Find<TIface>(string typeId) where TIface : class;
    }

    public interface IFactory<TIface>
    {
        void Register<TSpec>(string typeId) where TSpec : TIface, new();
        TIface Find(string typeId);
    }
}

namespace CAPATAZ.Infraestructura
{
    public interface IHasData
    {
        object Data { get; set; }
    }
}

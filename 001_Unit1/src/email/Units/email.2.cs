namespace email.Units
{
    public partial class email
    {
    }
}

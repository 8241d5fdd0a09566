namespace PrileTix
{
    /// <summary>
    /// A language offered in the setup: its culture code and its display name.
    /// </summary>
    public class Language
    {
        public Language(string code, string name)
        {
            Code = code;
            Name = name;
        }

        public string Code { get; private set; }

        public string Name { get; private set; }
    }
}

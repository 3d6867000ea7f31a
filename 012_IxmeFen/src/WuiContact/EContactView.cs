namespace IxmeFen.WuiContact
{
    /// <summary>
    /// Which contacts a contact page lists or edits: the person editor shows and locks its parts
    /// by it, the contact browser filters its grid and sets the new contact's scope by it.
    /// </summary>
    public enum EContactView
    {
        None = 0,
        Default,
        NoView,
        MainData,
        SingleTab,
        Browser,
        Partner,
        Organisat,
        Person,
        PersonTax,
        Officer,
        Taxpayer,
        Administrator,
    }
}

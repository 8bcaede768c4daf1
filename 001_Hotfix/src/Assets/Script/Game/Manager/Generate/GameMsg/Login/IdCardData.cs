/*
 * Response shape for ID-card data: a status, a message and a list of ID entries.
 */
using System.Collections.Generic;

public class IdCardData
{
    public int status;
    public string message;
    public List<IdCardItem> Account;
}

public class IdCardItem
{
    public string Name;
    public string IdcardNumber;
    public string IdcardName;
}

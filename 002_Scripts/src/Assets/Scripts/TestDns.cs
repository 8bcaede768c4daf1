using UnityEngine;

public class TestDns : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This is only a default; a value set in the Inspector overrides it.
    /// </summary>
    public string dnsUrl = "https://files.example/dns/new.txt";
}

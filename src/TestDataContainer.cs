/// <summary>
/// Holds one testtable row. ToString wraps fields in pipes, e.g. | 0 | sampleText | System.Byte[] |
/// 3.1415927 |, formatting the float in the current culture and throwing when blobfield is null.
/// </summary>
public class TestDataContainer {
    public int integerprimarykeyfield;
    public string textfield;
    public object blobfield;
    public float numericfield;

    public TestDataContainer(int integerprimarykeyfield, string textfield, object blobfield, float numericfield) {
        this.integerprimarykeyfield = integerprimarykeyfield;
        this.textfield = textfield;
        this.blobfield = blobfield;
        this.numericfield = numericfield;
    }

    public override string ToString() {
        return "| " + integerprimarykeyfield+ " | " 
            + textfield + " | " + blobfield.ToString()
            + " | " + numericfield.ToString() + " |";
    }
}

/// <summary>
/// A stage of the activity copies (base_copyActivity): the same columns as a stage of the copies
/// (Base_copy), in its own table.
/// </summary>
public class Base_copyActivity : Base_copy
{
}

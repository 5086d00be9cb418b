public class FormationOBJ
{
}

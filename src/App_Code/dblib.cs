/*
 * Nested class whose public string fields receive one POS_ECRDAT row's columns by name.
 */
namespace moduleENtities
{
    public class dblib
    {
        public class cPOS_ecrdat
        {
            public string ECR_OPER, ECR_FLOOR, ECR_MEMO, VNDRNO, VNDRNAME, VNDRNO_SUB, SUBNAME;
        }
    }
}

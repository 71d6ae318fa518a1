/*
 * Two empty custom questionnaire classes with no fields or members.
 */
namespace Encore.DataContainers.CustomQuestionnaire
{
    public class CustomQuestion
    {
    }

    public class CustomQuestionnaireInteractionData
    {
    }
}

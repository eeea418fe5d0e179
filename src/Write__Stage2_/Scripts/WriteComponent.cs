// a write entry: its answer shown and hidden by its WriteButton, and by Show All.
// OralSummaryComponent already holds exactly what WriteLogic, SampleAnswersLogic and WriteButton call.
public class WriteComponent : OralSummaryComponent
{
}

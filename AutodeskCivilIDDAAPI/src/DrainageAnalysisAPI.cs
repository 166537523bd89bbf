/*
 * Reads and writes rainfall sets, temporal patterns and the analysis rainfall selection, and
 * reports each outcome through a result object with Success, Message and, for reads, Data. Every
 * public operation wraps its repository calls in a try block. Rainfall and temporal-pattern writes
 * go to the rainfall repository first. The migration object then saves the latest data version in
 * the Nod and migrates the rainfall data, in that order. Selection methods join the
 * analysis-criteria repository, which holds the selected ids, with the rainfall repository, which
 * holds the sets. HandleException turns each caught exception into the message text.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.API.Data.Utils;

namespace Autodesk.Civil.IDDA.API;

public class DrainageAnalysisAPI : IDrainageAnalysisAPI
{
    /// <summary>
    /// Source of rainfall sets, temporal patterns and set overviews, used by every rainfall read
    /// and write below.
    /// </summary>
    private readonly Data.RainfallManagement.Repository.IRainfallRepository _rainfallRepo;
    /// <summary>
    /// Holds the selected rainfall ids that the analysis-selection methods write and read.
    /// </summary>
    private readonly Data.AnalysisCriteria.IAnalysisCriteriaRepository _analysisCriteriaRepo;
    /// <summary>
    /// Called after each rainfall or temporal-pattern write to record the data version and migrate
    /// stored data.
    /// </summary>
    private readonly IRainfallMigration _rainfallMigration;
    
    /// <summary>
    /// Stores the dependencies as given, with no null checks. A null argument fails only when a
    /// method uses it, and that method then reports the generic message through HandleException.
    /// </summary>
    public DrainageAnalysisAPI(
        Data.RainfallManagement.Repository.IRainfallRepository rainfallRepo,
        Data.AnalysisCriteria.IAnalysisCriteriaRepository analysisCriteriaRepo,
        IRainfallMigration rainfallMigration
        )
    {
        _rainfallRepo = rainfallRepo;
        _analysisCriteriaRepo = analysisCriteriaRepo;
        _rainfallMigration = rainfallMigration;
    }
    
    /// <summary>
    /// Builds each dependency from its factory, for callers that supply none.
    /// </summary>
    public DrainageAnalysisAPI()
    {
        _rainfallRepo = Data.RainfallManagement.Repository.RainfallRepositoryFactory.Create();
        _analysisCriteriaRepo = Data.AnalysisCriteria.AnalysisCriteriaRepositoryFactory.Create();
        _rainfallMigration = RainfallMigrationFactory.Create();
    }
    
    public DrainageAnalysisAPIResult WriteRainfalls(IEnumerable<RainfallSetInput> rainfallSetsInput)
    {
        var apiResult = new DrainageAnalysisAPIResult();
        try
        {

            // Null and empty input both return Success false without touching storage. Any() may
            // begin enumerating the sequence, and CreateRainfallSets enumerates it again, so a
            // lazy input is evaluated more than once.
            if (rainfallSetsInput != null && rainfallSetsInput.Any())
            {
                // If any of these three calls throws, the remaining ones are skipped and nothing
                // already written is undone here; the catch reports the failure.
                _rainfallRepo.CreateRainfallSets(rainfallSetsInput);
                _rainfallMigration.SaveLatestDataVersionInNod();
                _rainfallMigration.MigrateRainfallData();
                apiResult.Message = "Rainfalls written successfully.";
                apiResult.Success = true;
                
            }
            else
            {
                apiResult.Message = "No rainfalls to write.";
                apiResult.Success = false;
            }
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            // Only the mapped message is kept; the exception is neither rethrown nor stored.
            apiResult.Message = HandleException(ex);
            return apiResult;
        }

        return apiResult;
    }

    public DrainageAnalysisAPIResult<IEnumerable<RainfallSetOutput>> ReadRainfalls()
    {
        var apiResult = new DrainageAnalysisAPIResult<IEnumerable<RainfallSetOutput>>();
        try
        {
            var rainfalls = _rainfallRepo.GetRainfallSets();
            
            // Only null counts as a read failure; an empty collection is a success with empty
            // Data.
            if (rainfalls != null)
            {
                apiResult.Data = rainfalls;
                apiResult.Success = true;
            }
            else
            {
                apiResult.Message = "Rainfalls could not be read.";
                apiResult.Success = false;
            }
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            apiResult.Message = HandleException(ex);
            return apiResult;
        }

        return apiResult;
    }
    
    public DrainageAnalysisAPIResult WriteTemporalPatterns(IEnumerable<TemporalPattern> temporalPatternsInput)
    {
        var apiResult = new DrainageAnalysisAPIResult();
        try
        {
            // Same rules as WriteRainfalls: null or empty input gives a failure result, otherwise
            // write, save the version, then migrate.
            if (temporalPatternsInput != null && temporalPatternsInput.Any())
            {
                _rainfallRepo.CreateTemporalPatterns(temporalPatternsInput);
                _rainfallMigration.SaveLatestDataVersionInNod();
                _rainfallMigration.MigrateRainfallData();
                apiResult.Message = "Temporal patterns written successfully.";
                apiResult.Success = true;
            }
            else
            {
                apiResult.Message = "No temporal patterns to write.";
                apiResult.Success = false;
            }
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            apiResult.Message = HandleException(ex);
            return apiResult;
        }

        return apiResult;
    }

    public DrainageAnalysisAPIResult<IEnumerable<TemporalPattern>> ReadTemporalPatterns()
    {
        var apiResult = new DrainageAnalysisAPIResult<IEnumerable<TemporalPattern>>();
        try
        {
            var temporalPatterns = _rainfallRepo.GetAllTemporalPatterns();
            if (temporalPatterns != null)
            {
                apiResult.Data = temporalPatterns;
                apiResult.Success = true;
            }
            else
            {
                apiResult.Message = "Temporal patterns could not be read.";
                apiResult.Success = false;
            }
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            apiResult.Message = HandleException(ex);
            return apiResult;
        }

        return apiResult;
    }
    
    public DrainageAnalysisAPIResult WriteAnalysisSelection(IEnumerable<string> analysisSelectionsInput)
    {
        var apiResult = new DrainageAnalysisAPIResult();
        try
        {
            // Unlike the rainfall writes, there is no null or empty check, so the input goes
            // straight to the repository; on success Message stays null.
            _analysisCriteriaRepo.UpsertRainfallSelection(analysisSelectionsInput);
            apiResult.Success = true;
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            apiResult.Message = HandleException(ex);
            return apiResult;
        }

        return apiResult;
    }
    
    public DrainageAnalysisAPIResult<IEnumerable<Data.AnalysisCriteria.AnalysisRainfallsSelection>> ReadAnalysisSelection()
    {
        var apiResult = new DrainageAnalysisAPIResult<IEnumerable<Data.AnalysisCriteria.AnalysisRainfallsSelection>>();
        try
        {
            // The HashSet drops duplicate ids and gives constant-time membership checks.
            var selection = _analysisCriteriaRepo.GetRainfallSelection().ToHashSet();
            var rainfalls = _rainfallRepo.GetRainfallSetsOverviews(selection);

            // Select is deferred, so this mapping runs when the caller enumerates Data, after this
            // method has returned. The overview's eventsOverviews is carried over as
            // eventOverviews.
            var result = rainfalls.Select(rainfallSet =>
                new Data.AnalysisCriteria.AnalysisRainfallsSelection
                {
                    rainfallLabel = rainfallSet.rainfallLabel,
                    rainfallId = rainfallSet.rainfallId,
                    rainfallType = rainfallSet.rainfallType,
                    eventOverviews = rainfallSet.eventsOverviews
                }
            );
            
            apiResult.Data = result;
            apiResult.Success = true;
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            apiResult.Message = HandleException(ex);
            return apiResult;
        }
        return apiResult;
    }
    
    public DrainageAnalysisAPIResult WriteAnalysisRainfallSelection(
        IEnumerable<RainfallSetInput> rainfallSetInputs)
    {
        var apiResult = new DrainageAnalysisAPIResult();
        try
        {
            _rainfallRepo.CreateRainfallSets(rainfallSetInputs);
            _rainfallMigration.SaveLatestDataVersionInNod();
            _rainfallMigration.MigrateRainfallData();
            
            // The selection becomes exactly the ids of the sets just written. The input is
            // enumerated again here, and this Select runs only when the repository enumerates it.
            var rainfallIds = rainfallSetInputs.Select(x => x.id);
            _analysisCriteriaRepo.UpsertRainfallSelection(rainfallIds);

            apiResult.Success = true;
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            apiResult.Message = HandleException(ex);
            return apiResult;
        }

        return apiResult;
    }
    
    public DrainageAnalysisAPIResult<IEnumerable<RainfallSetOutput>> ReadAnalysisRainfallSelection()
    {
        var apiResult = new DrainageAnalysisAPIResult<IEnumerable<RainfallSetOutput>>();
        try
        {
            // Turned into a set so the filter below checks membership in constant time.
            var selection = _analysisCriteriaRepo.GetRainfallSelection().ToHashSet();
            var rainfallSets = _rainfallRepo.GetRainfallSets();

            // Keeps only sets whose id is selected: with selection {a, c} and stored sets a, b and
            // c, Data yields fresh copies of a and c. The query is deferred until Data is
            // enumerated, and a null from GetRainfallSets makes Where throw at once, reported as
            // the generic message.
            var filtered = rainfallSets
                .Where(rainfallSet =>
                    selection.Contains(rainfallSet.id)
                )
                .Select(rainfallSet => new RainfallSetOutput
                {
                    id = rainfallSet.id,
                    rainfallEvents = rainfallSet.rainfallEvents,
                    rainfallLabel = rainfallSet.rainfallLabel,
                    rainfallType = rainfallSet.rainfallType,
                    created = rainfallSet.created,
                    updated = rainfallSet.updated
                });;

            apiResult.Data = filtered;
            apiResult.Success = true;
        }
        catch (Exception ex)
        {
            apiResult.Success = false;
            apiResult.Message = HandleException(ex);
            return apiResult;
        }
        
        return apiResult;
    }
     
    /// <summary>
    /// Maps the exception type to the returned text. FileNotFoundException gets a fixed text, and
    /// RainfallMigrationException and NodException pass their own Message through. Any other type
    /// gets a generic text, so its own message is not returned.
    /// </summary>
    public string HandleException(Exception ex)
    {
        string _ = ex switch
        {
            FileNotFoundException => "File not found.",
            RainfallMigrationException rainfallEx => rainfallEx.Message,
            NodException nodEx => nodEx.Message,
            _ => "An unexpected error occurred."
        };
        return _;

    }
}

// Stand-in for the vendor's classroom REST API server, which cannot be had here. It serves, on
// 127.0.0.1, the requests the fenvozo app sends (the last segment of the path names the call) and
// answers each from the request and the data set beside it (data.json): a login checks the password
// and issues a token, every other call finds the user by that token and answers from that user's data;
// a content with "quiz": false has no quiz.
using System.Collections.Concurrent;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ClassroomApi
{
    public class Company { public string code, guid, companyName, email, phoneNumber, host, announcement; }
    public class CourseContent { public string contentId, contentDisplayName, type, url, videoControls; public double duration; public bool quiz = true; }
    public class Course { public string courseId, courseDisplayName; public List<CourseContent> contents; }
    public class Answer { public string question, answer; }
    public class Progress { public string contentId, status, historyGuid, completionDate, passFail; public int? grade; public List<Answer> incorrect; }
    public class WorkNote { public string workNoteId, workNoteTitle, courseId, startDate, endDate, status; public int assignmentStatus; public bool isResource; public List<Progress> progress = new List<Progress>(); }
    public class User { public string userName, password, email, company, displayName; public List<WorkNote> workNotes = new List<WorkNote>(); }
    public class Data { public List<Company> companies; public List<Course> courses; public List<User> users; }

    public static class Server
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions() { IncludeFields = true, PropertyNameCaseInsensitive = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly ConcurrentDictionary<string, User> tokens = new ConcurrentDictionary<string, User>();
        private static Data data;

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? int.Parse(args[0]) : 5080).WaitForShutdown();
        }

        /// <summary>Start serving on 127.0.0.1 at the given port, from the data set beside the program.</summary>
        public static WebApplication Start(int port)
        {
            data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), options);
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            WebApplication app = builder.Build();
            app.Urls.Add("http://127.0.0.1:" + port);
            app.Run(async context => await (await answer(context)).ExecuteAsync(context));
            app.Start();
            return app;
        }

        private static async Task<IResult> answer(HttpContext context)
        {
            string call = context.Request.Path.Value.TrimEnd('/').Split('/').Last();
            Func<string, string> query = name => context.Request.Query[name].FirstOrDefault();
            switch (call)
            {
                case "Login":
                    User login = data.users.SingleOrDefault(T => T.userName.Equals(query("username") ?? "", StringComparison.OrdinalIgnoreCase) && T.password == query("password"));
                    if (login == null) return Results.Unauthorized();
                    string token = Guid.NewGuid().ToString("N");
                    tokens[token] = login;
                    Company loginCompany = companyOf(login);
                    return json(new JsonObject { ["authenticationToken"] = token, ["userDisplayName"] = login.displayName, ["roles"] = new JsonArray("Student"),
                                                 ["companyName"] = loginCompany.companyName, ["companyId"] = loginCompany.guid, ["techProduction"] = false });
                case "MobileCompanySelect":
                    Company registered = data.companies.SingleOrDefault(T => T.code.Equals(query("registrationCode") ?? "", StringComparison.OrdinalIgnoreCase));
                    if (registered == null) return Results.NotFound();
                    return json(new JsonObject { ["host"] = registered.host, ["registrationCode"] = registered.code, ["guid"] = registered.guid });
                case "PasswordResetRequest":
                    bool known = data.users.Any(T => T.company.Equals(query("companyCode") ?? "", StringComparison.OrdinalIgnoreCase) && T.email.Equals(query("userEmail") ?? "", StringComparison.OrdinalIgnoreCase));
                    return known ? Results.Ok() : Results.NotFound();
                case "RegisterUser":
                    return await registerUser(context, query("code"));
            }

            User user = query("authenticationToken") == null ? null : tokens.GetValueOrDefault(query("authenticationToken"));
            if (user == null) return Results.Unauthorized();
            Company company = companyOf(user);
            switch (call)
            {
                case "Company":
                    return json(new JsonObject { ["companyName"] = company.companyName, ["legalName"] = company.companyName, ["displayName"] = company.companyName,
                                                 ["email"] = company.email, ["phoneNumber"] = company.phoneNumber, ["status"] = 1, ["url"] = company.host });
                case "Announcement":
                    return Results.Text((company.announcement != null).ToString().ToLower());
                case "CompanyAnnouncements":
                    if (company.announcement == null) return Results.NotFound();
                    return json(new JsonObject { ["announcement"] = company.announcement, ["companyID"] = company.guid });
                case "ClassroomWorknote":
                    int status = int.Parse(query("assignmentStatus"));
                    bool resource = bool.Parse(query("requireResource") ?? "false");
                    return json(new JsonArray(user.workNotes.Where(T => T.assignmentStatus == status && T.isResource == resource).Select(T => (JsonNode)workNote(T)).ToArray()));
                case "ClassroomContent":
                    WorkNote ofCourse = user.workNotes.FirstOrDefault(T => T.courseId.Equals(query("courseId"), StringComparison.OrdinalIgnoreCase));
                    if (ofCourse == null) return Results.NotFound();
                    JsonObject classroom = workNote(ofCourse);
                    foreach (JsonNode content in classroom["contents"].AsArray()) content["format"] = "CLASS";
                    return json(new JsonObject { ["contents"] = classroom["contents"].DeepClone(), ["complete"] = ofCourse.status == "Complete", ["courseId"] = ofCourse.courseId });
                case "WorkNoteCourse":
                    WorkNote assigned = user.workNotes.FirstOrDefault(T => T.workNoteId == query("workNoteId"));
                    if (assigned == null) return Results.NotFound();
                    return json(new JsonArray(new JsonObject { ["workNoteId"] = assigned.workNoteId,
                        ["contentItems"] = new JsonArray(courseOf(assigned).contents.Select(T => (JsonNode)new JsonObject { ["courseID"] = assigned.courseId, ["contentId"] = T.contentId }).ToArray()) }));
                case "Content":
                    Course course = data.courses.FirstOrDefault(T => T.courseId == query("courseId"));
                    if (course == null) return Results.NotFound();
                    return json(new JsonArray(course.contents.Select(T => (JsonNode)new JsonObject { ["contentId"] = T.contentId, ["contentDisplayName"] = T.contentDisplayName, ["type"] = T.type }).ToArray()));
                case "MediaPlayer":
                case "ClassiSpring":
                    string contentId = query("WorkNoteContentItemId") ?? query("contentId");
                    WorkNote holder = user.workNotes.FirstOrDefault(T => courseOf(T).contents.Any(C => C.contentId == contentId));
                    if (holder == null) return Results.NotFound();
                    CourseContent item = courseOf(holder).contents.Single(T => T.contentId == contentId);
                    if (call == "ClassiSpring")
                        return json(new JsonObject { ["logId"] = holder.workNoteId + "-" + contentId, ["contentUrl"] = company.host + "/ispring/" + contentId });
                    return json(new JsonObject { ["viewerUrl"] = item.url, ["fallBackUrl"] = company.host + "/content/" + contentId, ["assignmentName"] = holder.workNoteTitle,
                                                 ["contentName"] = item.contentDisplayName, ["showQuiz"] = item.quiz && (item.type == "SCORM" || item.type.Contains("VIDEO")),
                                                 ["quizUrl"] = item.quiz ? company.host + "/quiz/00000000-0000-0000-0000-000000000000" : null, ["type"] = item.type, ["videoControls"] = item.videoControls });
                case "IncorrectAnswerSummary":
                    Progress history = user.workNotes.SelectMany(T => T.progress).FirstOrDefault(T => T.historyGuid == query("historyGuid"));
                    if (history == null) return Results.NotFound();
                    return json(new JsonArray((history.incorrect ?? new List<Answer>()).Select(T => (JsonNode)new JsonObject { ["question"] = T.question, ["answer"] = T.answer }).ToArray()));
                case "ClassroomCertificate":
                    return json(new JsonArray(user.workNotes.SelectMany(W => W.progress.Where(T => T.status == "Complete" && T.completionDate != null).Select(T =>
                    {
                        CourseContent done = courseOf(W).contents.Single(C => C.contentId == T.contentId);
                        return (JsonNode)new JsonObject { ["worknoteName"] = W.workNoteTitle, ["courseName"] = courseOf(W).courseDisplayName, ["contentName"] = done.contentDisplayName,
                                                          ["completionDate"] = T.completionDate, ["certificateUrl"] = company.host + "/certificates/" + T.contentId, ["contentId"] = T.contentId };
                    })).ToArray()));
                case "UserSelect":
                    string search = query("request.search.value") ?? "";
                    return json(new JsonObject { ["data"] = new JsonArray(data.users.Where(T => T.company == user.company && T.userName.Contains(search, StringComparison.OrdinalIgnoreCase))
                                                     .Select(T => (JsonNode)new JsonObject { ["userName"] = T.userName, ["displayName"] = T.displayName }).ToArray()) });
            }
            return Results.NotFound();
        }

        private static async Task<IResult> registerUser(HttpContext context, string code)
        {
            Company company = data.companies.SingleOrDefault(T => T.code.Equals(code ?? "", StringComparison.OrdinalIgnoreCase));
            if (company == null) return Results.Text("Registration code not found.", statusCode: 400);
            JsonNode body = JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync());
            string userName = (string)body["UserName"];
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty((string)body["Password"])) return Results.Text("User name and password are required.", statusCode: 400);
            lock (data.users)
            {
                if (data.users.Any(T => T.userName.Equals(userName, StringComparison.OrdinalIgnoreCase)))
                    return Results.Text("User name " + userName + " is already taken.", statusCode: 409);
                data.users.Add(new User() { userName = userName, password = (string)body["Password"], email = (string)body["EmailValue"], company = company.code,
                                            displayName = (string)body["DisplayName"] ?? (string)body["FirstName"] + " " + (string)body["LastName"] });
            }
            return json(new JsonObject { ["UserName"] = userName, ["EmailValue"] = (string)body["EmailValue"] });
        }

        /// <summary>A work note of a user as the app reads it: its course's contents with the user's progress.</summary>
        private static JsonObject workNote(WorkNote note)
        {
            Course course = courseOf(note);
            return new JsonObject
            {
                ["workNoteTitle"] = note.workNoteTitle, ["courseDisplayName"] = course.courseDisplayName, ["workNoteId"] = note.workNoteId, ["courseId"] = note.courseId,
                ["startDate"] = note.startDate, ["endDate"] = note.endDate, ["createdDate"] = note.startDate, ["contentCount"] = course.contents.Count, ["status"] = note.status,
                ["isResource"] = note.isResource, ["hasIncorrectSummaryResults"] = note.progress.Any(T => T.incorrect != null),
                ["contents"] = new JsonArray(course.contents.Select(T =>
                {
                    Progress progress = note.progress.FirstOrDefault(P => P.contentId == T.contentId) ?? new Progress() { status = "Not Attempted" };
                    return (JsonNode)new JsonObject
                    {
                        ["contentDisplayName"] = T.contentDisplayName, ["duration"] = T.duration, ["hasResource"] = note.isResource, ["contentId"] = T.contentId, ["format"] = T.type,
                        ["historyGuid"] = progress.historyGuid, ["status"] = progress.status, ["url"] = T.url, ["completionDate"] = progress.completionDate,
                        ["courseName"] = course.courseDisplayName, ["worknoteName"] = note.workNoteTitle, ["passFail"] = progress.passFail, ["grade"] = progress.grade,
                        ["hasIncorrectSummaryResults"] = progress.incorrect != null
                    };
                }).ToArray())
            };
        }

        private static Course courseOf(WorkNote note) { return data.courses.Single(T => T.courseId == note.courseId); }

        private static Company companyOf(User user) { return data.companies.Single(T => T.code == user.company); }

        private static IResult json(JsonNode node) { return Results.Text(node.ToJsonString(options), "application/json"); }
    }
}

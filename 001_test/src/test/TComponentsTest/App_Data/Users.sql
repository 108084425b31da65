-- Mono 的 System.Web.Security.SqliteMembershipProvider 使用的表, 它自己不建表; 站点启动时执行(Global.asax)
CREATE TABLE IF NOT EXISTS "Users" (
    "pId" CHAR(36) NOT NULL PRIMARY KEY,
    "Username" VARCHAR(255) NOT NULL,
    "ApplicationName" VARCHAR(255) NOT NULL,
    "Email" VARCHAR(128) NOT NULL,
    "Comment" VARCHAR(128),
    "Password" VARCHAR(255) NOT NULL,
    "PasswordQuestion" VARCHAR(255),
    "PasswordAnswer" VARCHAR(255),
    "IsApproved" BOOLEAN,
    "LastActivityDate" DATETIME,
    "LastLoginDate" DATETIME,
    "LastPasswordChangedDate" DATETIME,
    "CreationDate" DATETIME,
    "IsLockedOut" BOOLEAN,
    "LastLockedOutDate" DATETIME,
    "FailedPasswordAttemptCount" INTEGER,
    "FailedPasswordAttemptWindowStart" DATETIME,
    "FailedPasswordAnswerAttemptCount" INTEGER,
    "FailedPasswordAnswerAttemptWindowStart" DATETIME,
    UNIQUE ("Username", "ApplicationName")
);

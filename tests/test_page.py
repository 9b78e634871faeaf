import os, re, signal, socket, sqlite3, subprocess, time
import pytest, requests

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
SITE = "http://127.0.0.1:8080/"
PAGE = SITE + "Components/%s.aspx?Sel=ECR_PosKeyMaxAmt"


@pytest.fixture(scope="module", autouse=True)
def site():
    serve = subprocess.Popen(ROOT + "/stubs/serve", start_new_session=True)
    while serve.poll() is None and socket.socket().connect_ex(("127.0.0.1", 8080)):
        time.sleep(1)
    yield
    os.killpg(serve.pid, signal.SIGTERM)


def db(sql=""):
    with sqlite3.connect(ROOT + "/src/App_Data/POS.db") as conn:
        conn.executescript(sql)
        return conn.execute("SELECT AMOUNT FROM POS_KEYMAXAMT").fetchone()


def sign_in(user, sql=""):
    db("DELETE FROM POS_KEYMAXAMT; DELETE FROM POS_ECRDAT; DELETE FROM USERMENU; INSERT INTO POS_KEYMAXAMT"
       " VALUES ('01', 100); INSERT INTO USERMENU VALUES ('admin', 'ECR_PosKeyMaxAmt');" + sql)
    session = requests.Session()
    return session, session.get(SITE + "Login.aspx?id=" + user)


def edit_row():
    session, page = sign_in("admin")
    return session, click(session, page.text, "Edit")


def click(session, page, link, amount=""):
    inputs = [dict(re.findall(r'(\w+)="([^"]*)"', tag)) for tag in re.findall("<input[^>]*>", page)]
    data = {i["name"]: amount if i.get("title") == "AMOUNT" else i["value"] for i in inputs}
    data["__EVENTTARGET"], data["__EVENTARGUMENT"] = re.search("&#39;(.*?)&#39;,&#39;(.*?)&#39;\\)\">" + link, page).groups()
    return session.post(PAGE % "ECR_PosKeyMaxAmt", data=data).content.decode()


def test_lists_each_register_with_its_own_details():
    page = sign_in("admin", "INSERT INTO POS_KEYMAXAMT VALUES ('02', 200);"
                   "INSERT INTO POS_ECRDAT VALUES ('01', 'o', 'f', 'm', 'v', 'n', 's', 'b');")[1].text
    assert "Edit 01 o f m v n s b 100 Edit 02 200 " in " ".join(re.sub("<[^>]*>", " ", page).split())


def test_user_without_menu_right_is_sent_to_main_page():
    assert sign_in("guest")[1].url == requests.get(PAGE % "ECR_PosKeyMaxAmt").url == PAGE % "MainPage"


def test_edit_and_save_amount():
    session, page = edit_row()
    assert re.search('value="01" readonly="ReadOnly"[^>]*background-color:LightGrey', page)
    assert "<td>250</td>" in click(session, page, "Update", "250") and db() == (250,)


def test_amount_checks_keep_row_in_edit_mode_and_save_nothing():
    session, page = edit_row()
    for typed, error in [("", "請輸入上限金額"), ("-5", "上限金額不可以&lt;0"), ("1.5", "FormatException")]:
        failed = click(session, page, "Update", typed)
        assert "修改錯誤(上限金額)" in failed and error in failed and ">Update<" in failed and db() == (100,)

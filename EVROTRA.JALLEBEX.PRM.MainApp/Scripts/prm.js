/* The PRM pages' one script: posts a form's fields to the Web API, shows the answer, fills tables and pick-lists. */
var prm = {
    call: function (method, url, data, done) {
        var xhr = new XMLHttpRequest();
        if (method === 'GET' && data) {
            url += '?' + Object.keys(data).map(function (k) { return encodeURIComponent(k) + '=' + encodeURIComponent(data[k] == null ? '' : data[k]); }).join('&');
        }
        xhr.open(method, url);
        xhr.setRequestHeader('Content-Type', 'application/json');
        xhr.onload = function () {
            if (xhr.status === 401) {
                location.href = '/Login/Index';
                return;
            }
            var answer = null;
            try { answer = JSON.parse(xhr.responseText); } catch (e) { answer = { success: false, message: 'Error ' + xhr.status }; }
            if (done) done(answer);
        };
        xhr.send(method === 'GET' ? null : JSON.stringify(data || {}));
    },
    get: function (url, data, done) { prm.call('GET', url, data, done); },
    post: function (url, data, done) { prm.call('POST', url, data, done); },
    // Reads a form's named fields; a field marked data-array is gathered into a list, unticked boxes and empty fields are left out.
    form: function (form) {
        var data = {};
        Array.prototype.forEach.call(form.elements, function (el) {
            if (!el.name || ((el.type === 'checkbox' || el.type === 'radio') && !el.checked)) return;
            if (el.hasAttribute('data-array')) {
                (data[el.name] = data[el.name] || []).push(el.value);
            } else if (el.value !== '') {
                data[el.name] = el.value;
            }
        });
        return data;
    },
    // Shows an answer's outcome in the element: its message, or the text given for success.
    show: function (el, answer, okText) {
        var ok = answer && (answer.success === true || answer.Successful === true);
        el.textContent = ok ? (okText || 'Done') : ((answer && (answer.message || answer.Message)) || 'Failed');
        el.className = ok ? 'ok' : 'error';
        return ok;
    },
    // Fills a table's body with one row a record; a column is a field name or a function of the record giving HTML.
    fill: function (table, rows, columns) {
        var body = table.tBodies[0] || table.appendChild(document.createElement('tbody'));
        body.innerHTML = '';
        (rows || []).forEach(function (row) {
            var tr = body.insertRow();
            columns.forEach(function (c) {
                var td = tr.insertCell();
                if (typeof c === 'function') td.innerHTML = c(row); else td.textContent = row[c] == null ? '' : row[c];
            });
        });
    },
    // Fills a select with the items of a list.
    options: function (select, items, valueField, textField) {
        select.innerHTML = '';
        (items || []).forEach(function (item) {
            var o = document.createElement('option');
            o.value = item[valueField];
            o.textContent = item[textField || valueField];
            select.appendChild(o);
        });
    },
    esc: function (s) {
        return String(s == null ? '' : s).replace(/[&<>"']/g, function (c) { return '&#' + c.charCodeAt(0) + ';'; });
    },
    signOut: function () {
        prm.get('/api/UserInfoData/signOut', null, function () { location.href = '/Login/Index'; });
    }
};
